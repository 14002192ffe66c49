/*
 * Plain data holder that pairs one eudemon property key with its current value and the value it
 * had before.
 */
using MU.Define;

namespace MU.Base.Eudemon
{
    public class CEudemonAttr
    {
        public EM_EudemonProp V_AttrKey;
        public int V_Val;
        public int V_ValBefore;
        

        public CEudemonAttr()
        {
        }

        public CEudemonAttr(EM_EudemonProp key, int val, int valBefore)
        {
            V_AttrKey = key;
            V_Val = val;
            V_ValBefore = valBefore;
        }
    }
}
