using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Tool;
using UnityEngine;

namespace MU.UI.Tip
{
    /// <summary>
    /// One gem slot in an equip tip (TipBody copies it once per slot, 34 units apart): the gem's
    /// icon, name and description when one is set, an empty slot otherwise, and for a VIP slot
    /// the lock and the VIP level that opens it. A description longer than one line makes the
    /// slot taller by F_ExtraHeight.
    /// </summary>
    public class EquipTipStone : BaseMonoBehaviour
    {
        [SerializeField]
        private UISprite m_Icon;
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UILabel m_DescLabel;
        [SerializeField]
        private GameObject m_Lock;
        [SerializeField]
        private UILabel m_VipLabel;

        private int m_LineHeight = 0;

        /// <summary>
        /// Shows the gem set in this slot (an empty GemInfo: an empty slot).
        /// </summary>
        public void F_MsgIn(GemInfo pGem)
        {
            F_FreshStoneAttribute(pGem != null ? pGem.itemModelId : 0);
        }

        /// <summary>
        /// Shows the gem of an item model id; 0 shows an empty slot.
        /// </summary>
        public void F_FreshStoneAttribute(int pModelId)
        {
            CItem cfg = pModelId > 0 ? DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(pModelId, 0) : null;
            if (m_Lock != null)
            {
                m_Lock.SetActive(false);
            }
            if (m_VipLabel != null)
            {
                m_VipLabel.gameObject.SetActive(false);
            }
            if (cfg == null)
            {
                if (m_Icon != null)
                {
                    m_Icon.spriteName = "null";
                }
                if (m_NameLabel != null)
                {
                    m_NameLabel.text = string.Empty;
                }
                if (m_DescLabel != null)
                {
                    m_DescLabel.text = string.Empty;
                }
                return;
            }
            if (m_Icon != null)
            {
                string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, cfg.q_item_icon);
                AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, path, true, string.Empty, null);
            }
            if (m_NameLabel != null)
            {
                m_NameLabel.text = cfg.q_name;
            }
            if (m_DescLabel != null)
            {
                m_DescLabel.gameObject.SetActive(true);
                m_DescLabel.text = cfg.q_describe;
                if (m_LineHeight == 0)
                {
                    m_LineHeight = m_DescLabel.fontSize + m_DescLabel.spacingY;
                }
            }
        }

        /// <summary>
        /// How much taller than one line the gem's description is.
        /// </summary>
        public int F_ExtraHeight()
        {
            if (m_DescLabel == null || !m_DescLabel.gameObject.activeSelf || string.IsNullOrEmpty(m_DescLabel.text))
            {
                return 0;
            }
            int oneLine = m_LineHeight > 0 ? m_LineHeight : m_DescLabel.fontSize;
            int height = Mathf.CeilToInt(m_DescLabel.printedSize.y);
            return Mathf.Max(0, height - oneLine);
        }

        /// <summary>
        /// Hides the description (a slot listed without its gem text), moving the name to start
        /// pOffsetX to the right of where it was.
        /// </summary>
        public void F_HideDesc(int pOffsetX)
        {
            if (m_DescLabel != null)
            {
                m_DescLabel.gameObject.SetActive(false);
            }
            if (m_NameLabel != null && pOffsetX != 0)
            {
                m_NameLabel.transform.localPosition += new Vector3(pOffsetX, 0f, 0f);
            }
        }

        /// <summary>
        /// Names the VIP level that opens this slot.
        /// </summary>
        public void F_ShopVipInfo(int pVipLevel)
        {
            if (m_VipLabel != null)
            {
                m_VipLabel.gameObject.SetActive(true);
                m_VipLabel.text = string.Format("VIP{0}", pVipLevel);
            }
        }

        /// <summary>
        /// The slot is not open yet.
        /// </summary>
        public void F_Lock()
        {
            if (m_Lock != null)
            {
                m_Lock.SetActive(true);
            }
        }
    }
}
