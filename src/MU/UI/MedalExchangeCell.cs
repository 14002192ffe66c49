using Core.Net.Sockets;
using MU.Bag;
using MU.Data.Config;
using MU.Data.Net;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// One entry of the medal / fashion exchange lists: the entry's name, the item it gives
    /// (q_item, "itemId_count"), what it costs (q_need_item, "itemId_count") against what the bag
    /// holds, and the exchange button, which sends ReqEquipExchangeMessage (130207) with the
    /// entry id. The windows refresh the list when the bag changes.
    /// </summary>
    public class MedalExchangeCell : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private ItemIconBase m_ItemIcon;
        [SerializeField]
        private ItemIconBase m_NeedIcon;
        [SerializeField]
        private UILabel m_NeedLabel;
        [SerializeField]
        private UIButton m_ExchangeBtn;

        private CEquipExchange m_Data;

        public CEquipExchange V_Data
        {
            get { return m_Data; }
        }

        private void Start()
        {
            if (m_ExchangeBtn != null)
            {
                EventDelegate.Add(m_ExchangeBtn.onClick, OnClickExchange);
            }
        }

        /// <summary>"itemId_count" (or a bare id, count 1) as {id, count}; {0, 0} when empty or bad.</summary>
        private static int[] ParseItem(string pText)
        {
            int id = 0, count = 0;
            if (!string.IsNullOrEmpty(pText))
            {
                string[] parts = pText.Split('_');
                if (int.TryParse(parts[0], out id))
                {
                    count = 1;
                    if (parts.Length > 1)
                    {
                        int.TryParse(parts[1], out count);
                    }
                }
            }
            return new int[] { id, count };
        }

        public void F_InitItemInfo(CEquipExchange pData)
        {
            m_Data = pData;
            m_NameLabel.text = pData.q_name;
            int[] item = ParseItem(pData.q_item);
            if (item[0] > 0)
            {
                m_ItemIcon.F_Refresh(item[0]);
                m_ItemIcon.F_SetNum(item[1]);
            }
            int[] need = ParseItem(pData.q_need_item);
            if (need[0] > 0)
            {
                m_NeedIcon.F_Refresh(need[0]);
                m_NeedIcon.F_SetNum(need[1]);
                int have = BagMgr.GetInstance().V_BagModel.F_GetItemCount(need[0]);
                m_NeedLabel.text = string.Format(have >= need[1] ? "{0}/{1}" : "[ff0000]{0}[-]/{1}", have, need[1]);
            }
            else
            {
                m_NeedLabel.text = string.Empty;
            }
        }

        private void OnClickExchange()
        {
            if (m_Data == null)
            {
                return;
            }
            ReqEquipExchangeMessage msg = new ReqEquipExchangeMessage();
            msg.exchangeId = m_Data.q_id;
            SocketManager.GetInstance().F_SendMsg(msg);
        }
    }
}
