using System;
using MU.Bag;
using MU.Data.Config;
using MU.Manager;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// One medicine line of WinDungeonBuyMedic: the item's icon and name, and either how many the
    /// bag holds (type 0, use mode) or its price (type 1, buy mode); the button hands the item id
    /// to the window's click callback (use one, or buy one).
    /// </summary>
    public class ItemDungeonBuyMedic : BaseMonoBehaviour
    {
        [SerializeField]
        private ItemIconBase m_Icon;
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UILabel m_ValueLabel;
        [SerializeField]
        private UIButton m_Btn;

        private int m_ItemId;
        private int m_Value;
        private int m_Type;
        private Action<int> m_OnClick;

        public int V_ItemId
        {
            get { return m_ItemId; }
        }

        private void Start()
        {
            if (m_Btn != null)
            {
                EventDelegate.Add(m_Btn.onClick, OnClickBtn);
            }
        }

        /// <summary>
        /// pValue is the config's value of the item (the price in buy mode); pType 0 is use mode,
        /// 1 buy mode.
        /// </summary>
        public void SetData(int pItemId, int pValue, int pType, Action<int> pOnClick)
        {
            m_ItemId = pItemId;
            m_Value = pValue;
            m_Type = pType;
            m_OnClick = pOnClick;
            m_Icon.F_Refresh(pItemId);
            CItem cfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(pItemId);
            m_NameLabel.text = cfg != null ? cfg.q_name : string.Empty;
            m_ValueLabel.text = pType == 0
                ? BagMgr.GetInstance().V_BagModel.F_GetItemCount(pItemId).ToString()
                : pValue.ToString();
        }

        private void OnClickBtn()
        {
            if (m_OnClick != null)
            {
                m_OnClick(m_ItemId);
            }
        }
    }
}
