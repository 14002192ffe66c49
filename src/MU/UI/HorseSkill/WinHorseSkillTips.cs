/*
 * Shows a tooltip for one horse skill. The open check runs Init, which reads global config entry
 * 886 as a ';'-separated list of type ids into m_TypeFilter. F_Refresh fills the icon, name,
 * level, type label and current effect. It then either hides the next-level section for locked
 * skills or shows it when a next config exists. GetTypeStr picks one of two localized labels by
 * filter membership.
 */
using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Base.DB;
using MU.Define;
using MU.Manager;
using MU.Tool;
using UnityEngine;

namespace MU.UI.HorseSkill
{
	public class WinHorseSkillTips : BaseWindow
	{
		[SerializeField]
		private UISprite m_skillIcon;
		[SerializeField]
		private UILabel m_skillName;
		[SerializeField]
		private UILabel m_skillLevel;
		[SerializeField]
		private UILabel m_skillType;
		[SerializeField]
		private UILabel m_curEffect;
		[SerializeField]
		private UILabel m_nextEffect;
		[SerializeField]
		private UISprite m_bg;
		/// <summary>
		/// F_Refresh sets the background to m_height[1] for locked skills.
		/// </summary>
		[SerializeField]
		private int[] m_height = new int[]
		{
			420,
			300
		};
		[SerializeField]
		private GameObject m_goNext;
		private CBaseHorseSkill m_CBaseHorseSkill;
		private List<int> m_TypeFilter = new List<int>();
		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.HorseSkillTips;
		}
		public override bool F_CheckCanOpen()
		{
			// Init runs on every open check and appends to m_TypeFilter again. Duplicate ids do
			// not change the Contains test.
			this.Init();
			return true;
		}
		private void Init()
		{
			base.Awake();
			MU.Data.Config.CGlobal globalConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(886);
			string[] typeIdStrs = globalConfig.q_string_value.Split(new char[]
			{
				';'
			});
			for (int i = 0; i < typeIdStrs.Length; i++)
			{
				// An empty entry, such as one left by a trailing ';', makes int.Parse throw.
				int typeId = int.Parse(typeIdStrs[i]);
				this.m_TypeFilter.Add(typeId);
			}
		}
		public void F_Refresh(HorseSkillPanelItem horseSkillPanelItem, bool isLock = false)
		{
			CBaseHorseSkill cBaseHorseSkill = horseSkillPanelItem.F_GetCBaseHorseSkill();
			string skillIconId = cBaseHorseSkill.cfg.q_icon_id;
			AtlasHelper.GetInstance().F_ChangeImageAtlas(this.m_skillIcon, PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, skillIconId), false, skillIconId, null);
			this.m_skillName.text = cBaseHorseSkill.cfg.q_name;
			// An unlearned skill shows level 0 against its max, for example "0/5".
			if (cBaseHorseSkill.V_IsLearn)
			{
				this.m_skillLevel.text = cBaseHorseSkill.V_Lv + "/" + cBaseHorseSkill.V_MaxLv;
			}
			else
			{
				this.m_skillLevel.text = 0 + "/" + cBaseHorseSkill.V_MaxLv;
			}
			this.m_skillType.text = this.GetTypeStr(cBaseHorseSkill.cfg.q_type);
			this.m_curEffect.text = cBaseHorseSkill.cfg.q_desc;
			// A locked skill hides the next-level block and shrinks the background. Otherwise the
			// next effect is shown only if a next-level config exists.
			if (isLock)
			{
				this.m_goNext.SetActive(false);
				this.m_bg.height = this.m_height[1];
			}
			else
			{
				if (cBaseHorseSkill.nextCfg != null)
				{
					this.m_goNext.SetActive(true);
					this.m_nextEffect.transform.parent.gameObject.SetActive(true);
					this.m_nextEffect.text = cBaseHorseSkill.nextCfg.q_desc;
				}
				else
				{
					// With no next-level config the skill is at its last level, so the next-effect
					// row's parent is hidden.
					this.m_nextEffect.transform.parent.gameObject.SetActive(false);
				}
			}
		}
		private string GetTypeStr(int type)
		{
			string filteredTypeLabel = Localization.Get("ZuoQiSkillTip_10");
			string otherTypeLabel = Localization.Get("ZuoQiSkillTip_11");
			// Types listed in global config entry 886 get label key ZuoQiSkillTip_10, and all
			// others get ZuoQiSkillTip_11.
			return this.m_TypeFilter.Contains(type) ? filteredTypeLabel : otherTypeLabel;
		}
	}
}
