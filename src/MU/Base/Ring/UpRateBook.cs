/*
 * Describes an item required for a rate bonus: which item, how many are needed and the rate
 * granted. F_Init builds an ItemInfo for the item. Both item properties rewrite its count from the
 * bag on every read, so they always report the current holding.
 */
using MU.Bag;
using MU.Data.Net;
using MU.Manager;

namespace MU.Base.Ring
{
    public class UpRateBook
    {
        public int m_iModelId = 0;
        public int m_Rate = 0;
        public ItemInfo m_RateItem = null;
        /// <summary>
        /// With the default need of 1, a single held item is enough.
        /// </summary>
        public long m_NeedNum = 1;

        public int V_Rate
        {
            get { return m_Rate; }
        }

        public ItemInfo V_RateItem
        {
            get
            {
                if (m_RateItem != null)
                {
                    m_RateItem.num = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_RateItem.itemModelId);
                }
                return m_RateItem;
            }
        }

        public bool V_NumEnough
        {
            get {
                if (m_RateItem != null)
                {
                    m_RateItem.num = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_RateItem.itemModelId);
                    // For example, a need of 3 with 2 items in the bag gives false; before F_Init
                    // this property is always false.
                    return m_RateItem.num >= m_NeedNum;
                }
                return false;
            }
        }

        public void F_Init(int iItemId, int iNum, int iRate)
        {
            m_iModelId = iItemId;
            m_Rate = iRate;
            m_NeedNum = iNum;

            m_RateItem = new ItemInfo();
            m_RateItem.itemId = 0;
            m_RateItem.isBind = 0;
            m_RateItem.itemModelId = iItemId;
            m_RateItem.num = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_RateItem.itemModelId);
        }
    }
}
