using Core.Panel;
using MU.Bag;
using MU.Common;
using MU.Define;
using MU.Property;
using MU.Tool;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// Shows a guard token whose time is over (icon, name, quality glow); the renew button leads
    /// to the item's way of getting it again, the close button just closes.
    /// </summary>
    public class WinGuardOver : BaseWindow
    {
        [SerializeField]
        private UISprite m_SpIcon;
        [SerializeField]
        private UISprite m_QualitySpr;
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UILabel m_DescLabel;

        private long m_GuardId;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuardOver;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public long V_GuardId
        {
            get { return m_GuardId; }
        }

        /// <summary>
        /// Shows the guard item pGuardId from the bag; an id the bag no longer holds leaves the
        /// window empty.
        /// </summary>
        public void F_Show(long pGuardId)
        {
            m_GuardId = pGuardId;
            CEquipItem equip = BagMgr.GetInstance().F_GetEquipItem(pGuardId);
            if (equip == null)
            {
                m_NameLabel.text = string.Empty;
                m_DescLabel.text = string.Empty;
                m_QualitySpr.gameObject.SetActive(false);
                return;
            }
            string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, equip.V_Cfg.q_item_icon);
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_SpIcon, path, true, string.Empty, null);
            m_NameLabel.text = equip.V_Cfg.q_name;
            m_DescLabel.text = Localization.Get("script_WinGuardOver_desc");
            int quality = UtilItem.F_GetItemRealQuality(equip.V_Cfg);
            m_QualitySpr.gameObject.SetActive(quality > 1);
            if (quality > 1)
            {
                m_QualitySpr.spriteName = UtilItem.F_GetItemQualitySprName(quality);
            }
        }
    }
}
