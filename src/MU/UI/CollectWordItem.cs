/*
 * Shows one collect-word item icon. F_SetNum leaves the count label blank for 0 or 1 unless
 * pIsShow forces it. F_UpdateNumber shows how many of the configured item the bag holds and lights
 * the red marker only when that count is zero.
 */
using MU.UI.Base;
using UnityEngine;
using MU.Bag;

namespace MU.UI
{
    public class CollectWordItem : ItemIconBase
    {
        [SerializeField]
        private GameObject m_red;

        public override void F_Refresh(int modelId)
        {
            base.F_Refresh(modelId);
        }

        public void F_SetNum(int num, bool pIsShow = false)
        {
            // For example, num 1 shows nothing by default but shows "1" when pIsShow is true.
            m_NumLabel.text = num > 1 || pIsShow ? num.ToString(): string.Empty;
        }

        public void F_UpdateNumber()
        {
            if (m_Cfg != null)
            {
                int itemCount = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_Cfg.q_id);
                m_NumLabel.text = itemCount > 0 ? itemCount + string.Empty : "0";
                if (m_red != null)
                {
                    m_red.SetActive(itemCount  == 0);
                }
            }
        }

    }
}
