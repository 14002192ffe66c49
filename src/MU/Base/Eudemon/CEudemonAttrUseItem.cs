/*
 * Data holder for one use-once item record, copied field by field from a MagicUseOnceInfo network
 * object: the item model id, times used, value each use adds and the use cap.
 */
using MU.Data.Net;

namespace MU.Base.Eudemon
{
    public class CEudemonAttrUseItem
    {
        public int V_ModelID;
        public int V_UseCount;
        public int V_AddVal;
        public int V_MaxUseCount;

        public CEudemonAttrUseItem()
        {
        }

        public CEudemonAttrUseItem(MagicUseOnceInfo info)
        {
            F_UpdateAllAttrs(info);
        }

        public void F_UpdateAllAttrs(MagicUseOnceInfo info)
        {
            V_ModelID = info.itemId;
            V_UseCount = info.useOnceNum;
            V_AddVal = info.useOnceValue;
            V_MaxUseCount = info.maxUseNum;
        }
    }
}
