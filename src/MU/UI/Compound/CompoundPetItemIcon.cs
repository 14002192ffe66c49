/*
 * Acts as one slot in the compound window that holds a single bag item chosen for casting.
 * Clicking an empty slot opens a chooser dialog wired to the parent window and this slot, while
 * clicking a filled slot shows the item's tip. F_PutIcon asks the parent whether the item is
 * allowed, stores its ID, swaps the background for the icon and clear button, then notifies the
 * parent. F_SetParent must run before placing, clicking or clearing, because those paths use
 * m_Parent directly.
 */
using Core.Panel;
using MU.Bag;
using MU.Common;
using MU.Define;
using MU.Property;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace MU.UI.Compound
{
    public class CompoundPetItemIcon : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_TypeLabel;
        [SerializeField]
        private GameObject m_BgGameobject;
        [SerializeField]
        private GameObject m_ClearBtn;
        [SerializeField]
        private CompoundChooseItemIcon m_Icon;

        /// <summary>
        /// Bag item ID of the placed item; 0 marks an empty slot, and OnClick treats any value
        /// above 0 as filled.
        /// </summary>
        private long m_ItemID;
        [HideInInspector]
        public int V_CompoundID = -1;
        [SerializeField]
        public bool V_IsEquCompound;
        private WinCompound m_Parent;
        /// <summary>
        /// Model IDs from F_SetItemList, which appends rather than replaces, so only F_ClearInfo
        /// empties this list.
        /// </summary>
        private List<int> m_ItemModelIds = new List<int>();

        private void ShowClearBtn(bool isShow) { m_ClearBtn.SetActive(isShow); }
        public void F_PutIcon(long id)
        {
            // If the parent rejects the item, the slot keeps its previous state.
            if (!m_Parent.F_CanPutCastItem(id))
                return;
            m_ItemID = id;
            m_BgGameobject.SetActive(false);
            ShowClearBtn(true);
            m_Icon.F_RefreshAll(id, false);
            m_Icon.gameObject.SetActive(true);
            m_Parent.OnPutCastItem(id);
        }

        public int F_GetModelID()
        {
            if (null != m_Icon)
                return m_Icon.V_ModelId;
            return 0;
        }

        public void F_SetType()
        {
            // Uses suffix 4 for every slot, regardless of any slot setting.
            string typeStr = Localization.Get(string.Format("compound_compoundNotSignType_{0}", 4));
            m_TypeLabel.text = typeStr;
        }
        public void F_SetItemList(string sitemlst)
        {
            // Example: "101;;0;205" adds 101 and 205, skipping the empty part and dropping 0; a
            // non-numeric part makes int.Parse throw.
            string[] strlst = sitemlst.Split(';');
            for (int i = 0; i < strlst.Length; i++)
            {
                if (string.IsNullOrEmpty(strlst[i]))
                    continue;
                int ItemID = int.Parse(strlst[i]);
                if (ItemID > 0)
                {
                    m_ItemModelIds.Add(ItemID);
                }
            }
        }
        public List<int> F_GetItemModelList()
        {
            return m_ItemModelIds;
        }

        public void F_SetShow(bool isShow)
        {
            this.gameObject.SetActive(isShow);
        }

        public bool F_GetShow()
        {
            return this.gameObject.activeSelf;
        }
        public void F_SetParent(WinCompound parent)
        {
            m_Parent = parent;
        }
        /// <summary>
        /// 是否绑定
        /// </summary>
        /// <returns></returns>
        public bool F_IsBind()
        {
            var item = BagMgr.GetInstance().V_BagModel.F_GetPackItem(m_ItemID);
            if (item != null)
            {
                return UtilItem.F_IsBind(item);
            }
            return false;
        }
        /// <summary>
        /// Full reset, including the model list and compound ID.
        /// </summary>
        public void F_ClearInfo()
        {
            m_ItemModelIds.Clear();
            m_ItemID = 0;
            V_CompoundID = -1;
            if (null != m_Icon)
            {
                m_Icon.F_ClearInfo();
                m_Icon.gameObject.SetActive(false);
            }
            ShowClearBtn(false);
            m_BgGameobject.SetActive(true);
        }
        /// <summary>
        /// Empties only the placed item; the model list and compound ID are kept.
        /// </summary>
        public void F_ClearIcon()
        {
            m_ItemID = 0;
            if (null != m_Icon)
            {
                m_Icon.F_ClearInfo();
                m_Icon.gameObject.SetActive(false);
            }
            ShowClearBtn(false);
            m_BgGameobject.SetActive(true);
        }
        public long F_GetID()
        {
            return m_ItemID;
        }

        void OnClick()
        {
            if (m_ItemID > 0)
            { 
                var item = BagMgr.GetInstance().V_BagModel.F_GetPackItem(m_ItemID);
                if (item != null)
                {
                    UtilTip.F_ShowTip(item, EM_ItemTipType.EquipShow);
                }
            }
            else
            {
                // The callback receives the opened dialog, links it to the parent window and this
                // slot.
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.CompoundChoosePetDlg, null, view =>
                {
                    var dlg = (view as CompoundChoosePetDlg);
                    dlg.F_SetParent(m_Parent);
                    dlg.F_SetItem(this);
                });
            }
        }

        public void OnClearBtnDown()
        {
            F_ClearIcon();
            // Passing 0 tells the parent this slot is now empty.
            m_Parent.OnPutCastItem(0);
        }
    }
}
