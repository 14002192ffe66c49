/*
 * Shows the details of the diamond skill currently held in RingMgr's model. Start reads the
 * selected DiamondSkillItem and the tip format, fills the icon, name, source and description, and
 * shows the lock tip with the item's quality only while the item's Lock object is active. It then
 * updates the anchors of the tip label and the background so the background follows the label's
 * size.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Data.Config;
using MU.UI.Ring;
using MU.Data.Net;
using MU.Tool;
using MU.Ring;

namespace MU.UI.Tip
{
	public class WinDiamondSkill : BaseWindow
	{

		#region 控件
		[SerializeField]
		private UISprite m_Sp_Icon;
		[SerializeField]
		private UILabel m_label_Name;
		[SerializeField]
		private UILabel m_label_Source;
		[SerializeField]
		private UILabel m_label_Describe;
        [SerializeField]
        private UILabel m_label_Tips;
        [SerializeField]
        private UISprite m_sp_Bg;
        #endregion

        string _tips_text;
		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinDiamondSkillTips;
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}

		protected override void Start ()
		{
			base.Start();

            _tips_text = MU.Ring.RingMgr.GetInstance().v_model.DiamondSkillTips;

            EventDelegate.Add(m_CloseBtn.onClick, OnClose);
            DiamondSkillItem item = MU.Ring.RingMgr.GetInstance().v_model.DiamondSkillItemModel;
            Refresh(item.SkillModel);
            // The lock tip text is formatted with the quality; when unlocked, the label is
            // disabled but still re-anchored below.
            if (item.Lock.activeSelf == true)
            {
                m_label_Tips.enabled = true;
                m_label_Tips.text = string.Format(_tips_text, item.DiamondQuality.q_quality);
            }
            else
            {
                m_label_Tips.enabled = false;
            }
            m_label_Tips.UpdateAnchors();
            m_sp_Bg.UpdateAnchors();
            
            
        }

        void OnClose()
        {
            OnClickCloseBtn();
        }

        void Refresh(CSkillModel cfg)
        {
            // A null skill model leaves the icon and every label unchanged; an empty round icon
            // name keeps the previous icon.
            if (cfg == null) return;
            if (!string.IsNullOrEmpty(cfg.q_icon_round))
            {
                SetIcon(PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, cfg.q_icon_round), cfg.q_icon_round);
            }

            m_label_Source.text = cfg.q_source;
            m_label_Name.text = cfg.q_skillName;
            m_label_Describe.text = cfg.q_desc.Replace("\\n","\n");
        }

		// 设置图标
		void SetIcon(string iconPath, string iconName)
		{
			AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Sp_Icon, iconPath, false, iconName);
		}
	}
}
