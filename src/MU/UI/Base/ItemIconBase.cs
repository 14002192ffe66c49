using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Tool;
using UnityEngine;

namespace MU.UI.Base
{
    /// <summary>
    /// An item slot: the item's icon (from its q_item_icon through AtlasHelper), its quality frame,
    /// count, bind mark and name, read from the item table (DBMgr V_ItemConfigDB) or from the
    /// CItemBase it is given. Marks (up/down arrow, equipped, cannot use, rare, lock) are shown by
    /// the windows that know about them. An empty slot shows the sprite "null". A click shows the
    /// item's tip; subclasses override OnClick/F_ShowTips for their own behaviour.
    /// </summary>
    public class ItemIconBase : Core.MVC.View
    {
        /// <summary>Sprite name that marks an empty slot.</summary>
        public const string EMPTY_SPRITE = "null";

        [SerializeField]
        protected UISprite m_Icon;
        /// <summary>Quality frame.</summary>
        [SerializeField]
        protected UISprite m_QualitySpr;
        /// <summary>Quality glow behind the icon (only for the higher qualities).</summary>
        [SerializeField]
        protected UISprite m_EffectBgSpr;
        [SerializeField]
        protected UILabel m_NumLabel;
        [SerializeField]
        protected UILabel m_NameLabel;
        [SerializeField]
        protected GameObject m_BindMark;
        /// <summary>Better than what is worn.</summary>
        [SerializeField]
        protected GameObject m_up;
        /// <summary>Worse than what is worn.</summary>
        [SerializeField]
        protected GameObject m_down;
        [SerializeField]
        protected GameObject m_EquipMark;
        [SerializeField]
        protected GameObject m_CanNotUseMark;
        [SerializeField]
        protected GameObject m_RareMark;
        [SerializeField]
        protected UISprite m_lock;

        /// <summary>The item shown (null when shown from a model id or config only).</summary>
        protected CItemBase m_BaseItem;
        /// <summary>The item table row of what is shown.</summary>
        protected CItem m_Cfg;

        /// <summary>The shown item's model id; a material icon's (EudemonDecomposeItemIcon) is set on its prefab.</summary>
        [SerializeField]
        private int m_ModelId;

        public int V_ModelId
        {
            get { return m_ModelId; }
        }

        /// <summary>
        /// Whether the slot is shown at all.
        /// </summary>
        public bool V_IsShow
        {
            get { return gameObject.activeSelf; }
            set { gameObject.SetActive(value); }
        }

        #region 刷新

        /// <summary>
        /// Shows an item (a bag item, equip or store item); null empties the slot. The count is
        /// left to F_SetNum.
        /// </summary>
        public virtual void F_Refresh(CItemBase pItem)
        {
            if (pItem == null)
            {
                ClearItemData();
                return;
            }
            m_BaseItem = pItem;
            ShowConfig(pItem.V_Cfg, pItem.F_GetIconPath(), pItem.V_Quality);
            CPackItem packItem = pItem as CPackItem;
            F_SetBind(packItem != null && packItem.V_IsBind > 0);
        }

        /// <summary>
        /// Shows an item table row (rewards, shop goods).
        /// </summary>
        public virtual void F_Refresh(CItem pCfg)
        {
            if (pCfg == null)
            {
                ClearItemData();
                return;
            }
            CPackItem item = new CPackItem(pCfg);
            m_BaseItem = item;
            ShowConfig(pCfg, item.F_GetIconPath(), item.V_Quality);
        }

        /// <summary>
        /// Shows the item of a model id; an id the item table lacks empties the slot.
        /// </summary>
        public virtual void F_Refresh(int pModelId)
        {
            CItem cfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(pModelId, 0);
            if (cfg == null)
            {
                Debuger.LogError("The item table modelID not found: " + pModelId);
                ClearItemData();
                return;
            }
            F_Refresh(cfg);
        }

        /// <summary>
        /// Shows an item sent by the server, with its count and bind state.
        /// </summary>
        public virtual void F_Refresh(ItemInfo pInfo)
        {
            if (pInfo == null)
            {
                ClearItemData();
                return;
            }
            CPackItem item = new CPackItem(pInfo);
            F_Refresh(item);
            F_SetNum(pInfo.num);
        }

        private void ShowConfig(CItem pCfg, string pIconPath, int pQuality)
        {
            m_Cfg = pCfg;
            m_ModelId = pCfg.q_id;
            if (m_Icon != null)
            {
                m_Icon.gameObject.SetActive(true);
                if (string.IsNullOrEmpty(pCfg.q_item_icon))
                {
                    m_Icon.spriteName = EMPTY_SPRITE;
                }
                else
                {
                    AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, pIconPath, true, string.Empty, null);
                }
            }
            F_RefreshQuality(pQuality);
            if (m_NameLabel != null)
            {
                m_NameLabel.text = pCfg.q_name;
            }
        }

        /// <summary>
        /// Empties the slot: no item, icon "null", no count, frame or marks.
        /// </summary>
        public virtual void ClearItemData()
        {
            m_BaseItem = null;
            m_Cfg = null;
            m_ModelId = 0;
            if (m_Icon != null)
            {
                m_Icon.spriteName = EMPTY_SPRITE;
            }
            if (m_QualitySpr != null)
            {
                m_QualitySpr.gameObject.SetActive(false);
            }
            if (m_EffectBgSpr != null)
            {
                m_EffectBgSpr.gameObject.SetActive(false);
            }
            if (m_NameLabel != null)
            {
                m_NameLabel.text = string.Empty;
            }
            F_SetNumTxt(string.Empty);
            F_SetBind(false);
            F_RefreshUp(false);
            F_RefreshDown(false);
            F_RefreshEquip(false);
            F_RefreshIfCanNotUse(false);
            F_RefreshRare(0);
        }

        /// <summary>
        /// Frame of the quality (UtilItem's sprite of that quality); quality 0 or less hides it.
        /// The glow behind the icon shows from quality 3 up.
        /// </summary>
        public void F_RefreshQuality(int pQuality)
        {
            string sprName = pQuality > 0 ? UtilItem.F_GetItemQualitySprName(pQuality) : string.Empty;
            if (m_QualitySpr != null)
            {
                m_QualitySpr.gameObject.SetActive(!string.IsNullOrEmpty(sprName));
                if (!string.IsNullOrEmpty(sprName))
                {
                    m_QualitySpr.spriteName = sprName;
                }
            }
            if (m_EffectBgSpr != null)
            {
                bool showEffect = pQuality >= 3 && !string.IsNullOrEmpty(sprName);
                m_EffectBgSpr.gameObject.SetActive(showEffect);
                if (showEffect)
                {
                    m_EffectBgSpr.spriteName = sprName;
                }
            }
        }

        #endregion

        #region 数量 / 标记

        /// <summary>
        /// Shows the count; a count of 1 or less is not written.
        /// </summary>
        public void F_SetNum(long pNum)
        {
            F_SetNumTxt(pNum > 1 ? pNum.ToString() : string.Empty);
        }

        /// <summary>
        /// A cost slot: "owned/needed", the owned count green when enough is in the bag, red
        /// otherwise.
        /// </summary>
        public void F_SetNumCompareBag(long pNeed)
        {
            int own = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_ModelId);
            F_SetNumTxt(string.Format("{0}{1}[-]/{2}", own >= pNeed ? "[1eff00]" : "[ff0000]", own, pNeed));
        }

        /// <summary>
        /// Shows a bag-item icon by its sprite name in place of the item's own icon.
        /// </summary>
        protected void SetIcon(string pIconName)
        {
            if (m_Icon == null || string.IsNullOrEmpty(pIconName))
            {
                return;
            }
            string iconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, pIconName);
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, iconPath, true, pIconName);
        }

        public void F_SetNumTxt(string pText)
        {
            if (m_NumLabel != null)
            {
                m_NumLabel.text = pText ?? string.Empty;
                m_NumLabel.gameObject.SetActive(!string.IsNullOrEmpty(pText));
            }
        }

        public void F_SetBind(bool pBind)
        {
            SetMark(m_BindMark, pBind);
        }

        public void F_RefreshUp(bool pShow)
        {
            SetMark(m_up, pShow);
        }

        public void F_RefreshDown(bool pShow)
        {
            SetMark(m_down, pShow);
        }

        /// <summary>
        /// Worn mark; called without an argument (the refine icon of a worn item) it shows.
        /// </summary>
        public void F_RefreshEquip(bool pShow = true)
        {
            SetMark(m_EquipMark, pShow);
        }

        public void F_RefreshIfCanNotUse(bool pShow)
        {
            SetMark(m_CanNotUseMark, pShow);
        }

        /// <summary>
        /// Rare mark, from the item's rare flag (above 0: rare).
        /// </summary>
        public void F_RefreshRare(int pRare)
        {
            SetMark(m_RareMark, pRare > 0);
        }

        private static void SetMark(GameObject pMark, bool pShow)
        {
            if (pMark != null)
            {
                pMark.SetActive(pShow);
            }
        }

        public void F_SetIconGray()
        {
            if (m_Icon != null)
            {
                m_Icon.color = Color.gray;
            }
        }

        public void F_SetIconWhite()
        {
            if (m_Icon != null)
            {
                m_Icon.color = Color.white;
            }
        }

        public UISprite F_GetIcon()
        {
            return m_Icon;
        }

        /// <summary>
        /// The item's name from the item table in its quality's colour tag ("[1eff00]Name[-]", as the
        /// strengthen rows insert "+lv" before the closing tag); empty for an empty slot.
        /// </summary>
        public string F_GetName()
        {
            return m_Cfg != null ? string.Format(Util.GetColorStr(m_BaseItem != null ? m_BaseItem.V_Quality : m_Cfg.q_quality_lv), m_Cfg.q_name) : string.Empty;
        }

        #endregion

        #region 点击

        /// <summary>
        /// NGUI's click on the slot shows the item's tip.
        /// </summary>
        protected virtual void OnClick()
        {
            F_ShowTips();
        }

        /// <summary>
        /// The item's tip: equips with their attributes, other items for viewing only.
        /// </summary>
        public virtual void F_ShowTips()
        {
            if (m_BaseItem == null)
            {
                return;
            }
            UtilTip.F_ShowTip(m_BaseItem, m_BaseItem.V_IsEquip ? EM_ItemTipType.EquipShow : EM_ItemTipType.ItemOnlyShow);
        }

        #endregion
    }
}
