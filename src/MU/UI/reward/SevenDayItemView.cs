/*
 * Shows one day of the seven-day reward panel from a CSevenReward row and tracks whether it is
 * selected, claimed or claimable. A click on an unselected, unclaimed item asks the owning
 * PanelSevenDays to select it. A click on the selected item shows an item tip for the reward's
 * model id. Marking an item claimed greys it out and turns off its collider.
 */
using UnityEngine;
using MU.Data.Config;
using MU.Manager;
using MU.UI.Common;
using MU.Common;
using MU.Property;
using MU.Define;

namespace MU.UI.reward
{
    public class SevenDayItemView : BaseMonoBehaviour
    {
        [SerializeField]
        private UISprite m_Bg;
        [SerializeField]
        private UISprite m_Icon;
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UILabel m_DayLabel;
        [SerializeField]
        private UILabel m_TipLabel;
        [SerializeField]
        private GameObject m_SelectMark;
        [SerializeField]
        private GameObject m_HasGetMark;
        [SerializeField]
        private GameObject m_LightEff;

        /// <summary>
        /// Item config id parsed from q_items_show; it stays 0 when that field has no '_' part, and
        /// then clicking the selected item shows no tip.
        /// </summary>
        int m_ModelId;
        int m_RewardId;
        bool m_HasGet;
        bool m_CanGet;
        /// <summary>
        /// Set by F_SetParent; OnClick uses it without a null check, so it must be set before the
        /// item can be clicked.
        /// </summary>
        PanelSevenDays m_Parent;
        bool m_IsSelect;

        public void F_Refresh(CSevenReward cfg)
        {
            if (null == cfg)
            {
                return;
            }
            m_RewardId = cfg.q_id;
            if (null != m_Bg)
            {
                m_Bg.spriteName = cfg.q_floor;
            }
            if (null != m_Icon)
            {
                m_Icon.spriteName = cfg.q_icon;
            }
            if (null != m_DayLabel)
            {
                m_DayLabel.text = cfg.q_id.ToString();
            }
            if (!string.IsNullOrEmpty(cfg.q_items_show))
            {
                // Expects "modelId_name": for example, "3001_Sword" sets the model id to 3001 and
                // the label to "Sword".
                string[] arr = cfg.q_items_show.Split('_');
                if (arr.Length > 1)
                {
                    m_ModelId = int.Parse(arr[0]);
                    if (null != m_NameLabel)
                    {
                        m_NameLabel.text = arr[1];
                    }
                }
            }
            if (null != m_LightEff)
            {
                // The light effect is shown only when q_effcet is exactly 1.
                m_LightEff.SetActive(cfg.q_effcet == 1);
            }
        }

        public void F_SetHasGet()
        {
            // Clearing m_CanGet here means a claimed item never reads as claimable, even if it was
            // set earlier.
            m_HasGet = true;
            m_CanGet = false;
            if (null != m_Bg)
            {
                m_Bg.color = Color.black;
            }
            if (null != m_Icon)
            {
                m_Icon.color = Color.black;
            }
            // Opaque mid-grey (168 of 255 per channel) for the text; the sprites above are set to
            // black instead.
            Color grayColor = new Color32(168, 168, 168, 255);
            if (null != m_NameLabel)
            {
                m_NameLabel.color = grayColor;
            }
            if (null != m_DayLabel)
            {
                // The gradient is switched off so the grey colour shows as set instead of being
                // blended with the label's gradient.
                m_DayLabel.applyGradient = false;
                m_DayLabel.color = grayColor;
            }
            if (null != m_TipLabel)
            {
                m_TipLabel.applyGradient = false;
                m_TipLabel.color = grayColor;
            }
            m_HasGetMark.SetActive(true);
            // Turning off the collider stops further clicks on a claimed item, so it can be
            // neither selected nor inspected.
            BoxCollider coll = base.gameObject.GetComponent<BoxCollider>();
            if (null != coll)
            {
                coll.enabled = false;
            }
            if (null != m_LightEff)
            {
                m_LightEff.SetActive(false);
            }
        }

        public bool V_CanGet
        {
            get { return m_CanGet; }
            set { m_CanGet = value; }
        }

        public void F_SetParent(PanelSevenDays parent)
        {
            m_Parent = parent;
        }

        public void F_SetSelect(bool select)
        {
            m_IsSelect = select;
            m_SelectMark.SetActive(select);
        }

        /// <summary>
        /// The first click selects the item; only a click on an item that is already selected opens
        /// its tip.
        /// </summary>
        void OnClick()
        {
            if (m_IsSelect)
            {
                if (m_ModelId > 0)
                {
                    CItem item = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(m_ModelId, 0);
                    if (null != item)
                    {
                        // Equipment is wrapped as a CEquipItem with the equipment tip, and
                        // anything else as a CPackItem with the plain item tip.
                        if (UtilItem.F_IsEquip(item))
                        {
                            CEquipItem equip = new CEquipItem(item);
                            UtilTip.F_ShowTip(equip, EM_ItemTipType.EquipShow);
                        }
                        else
                        {
                            CPackItem packItem = new CPackItem(item);
                            UtilTip.F_ShowTip(packItem, EM_ItemTipType.ItemOnlyShow);
                        }
                    }
                }
            }
            else
            {
                // A claimed item never asks the parent to select it.
                if (!m_HasGet)
                {
                    m_Parent.F_SetSelectId(m_RewardId);
                }
            }
        }
    }
}
