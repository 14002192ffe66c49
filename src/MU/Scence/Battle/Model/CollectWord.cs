/*
 * A plain holder pairing an exchange id with its remaining count.
 */
namespace MU.Scence.Battle.Model
{
    public class CollectWord
    {
        public int v_exchangeId;
        public int v_leftNum;

        public CollectWord()
        {
        }
    }
}
