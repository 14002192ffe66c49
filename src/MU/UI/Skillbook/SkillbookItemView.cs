/*
 * One entry in the skillbook list, reporting clicks to its PanelSkillbookBase parent by model ID.
 * F_Refresh stores the config, page type and model ID. The other setters then add learned state,
 * lock and owned marks, the new mark kept in step with SkillMgr's new-skill set, selection, and a
 * mirrored background. F_Refresh must run before F_SetHasLearn(false), because the unlock hint
 * reads the stored config.
 */
using System;
using System.Linq;
using UnityEngine;
using MU.Manager;
using MU.Tool;
using MU.Define;
using MU.Data.Config;
using MU.Common;
using MU.Scence.Battle;
using MU.Skill;

namespace MU.UI.Skillbook
{
    public class SkillbookItemView : BaseMonoBehaviour
    {
        [SerializeField] private UILabel m_NameLabel;
        [SerializeField] private GameObject m_SelectObj;
        [SerializeField] private UISprite m_Icon;
		[SerializeField]
		private GameObject	m_HaveMark;
		[SerializeField]
		private GameObject	m_Bg;
		[SerializeField]
		private GameObject	m_DeblockMark;
		[SerializeField]
		private GameObject	m_NewMark;
		[SerializeField]
		private GameObject  m_LockMark;

		[HideInInspector] public int V_ItemID;
		private bool m_IsSelect;
		private PanelSkillbookBase m_Parent;
		private bool m_HasLearn;
		private CSkillModel m_Cfg;
		private bool m_IsNew;
		private bool m_IsHave;
		private EM_SKillPage m_SkillType = EM_SKillPage.ActiveSkill;
		[SerializeField]
		private UILabel m_SourceLabel;



		public int V_PageIdx;
		/// <summary>
		/// Shows the unlock hint only when the config has no base-job limit and the player's
		/// current job fits it. It never hides the hint.
		/// </summary>
		private void RefreshDeblockMark()
		{
			if(m_Cfg == null && m_HasLearn)
			{
				return;
			}
			if(UtilJob.F_IsBaseJobLimit(m_Cfg.q_job_client))
			{
				return;
			}
			bool canDeblock = UtilJob.IsFitJob(m_Cfg.q_job_client,BattleMgr.GetInstance().V_UserModel.V_Job);
			if(canDeblock)
			{
				m_DeblockMark.SetActive(true);
			}
		}

        public void F_Refresh(CSkillModel cfg , EM_SKillPage type = EM_SKillPage.ActiveSkill)
        {
            // A null config returns without changes. The new mark is only ever switched on here.
            if (cfg == null)
            {
                return;
            }

			m_SkillType = type;

			m_Cfg = cfg;
			// The model ID is the skill ID. OnClick sends it to the parent, and SkillMgr's
			// new-skill set is checked against it.
			m_ModelId = cfg.q_skillID;
			string iconSkill = cfg.q_icon_round;

			SetName(cfg.q_skillName);
			m_SourceLabel.text = cfg.q_source;



			if (!string.IsNullOrEmpty(iconSkill))
			{
                SetIcon(PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon,iconSkill),iconSkill);
			}

			if(SkillMgr.GetInstance().V_SkillModel.V_NewSkills.Contains(m_ModelId))
			{
				V_IsNew = true;	
			}
		}

		private int m_ModelId;

		public void SetSelect(bool pSelect)
		{
			if (m_IsSelect == pSelect)
			{
				return;
			}
			m_IsSelect = pSelect;
			m_SelectObj.SetActive(pSelect);
		}

		public void F_SetLock(bool isLock)
		{
			// Passive-page entries ignore locking. Locking hides the owned mark; unlocking
			// restores it only if F_ShowHaveMark last turned it on.
			if(m_SkillType == EM_SKillPage.PassiveSkill)
			{
				return;
			}
			m_LockMark.SetActive(isLock);
			if(isLock)
			{
				m_HaveMark.SetActive(false);
			}
			else{
				if(m_IsHave)
				{
					m_HaveMark.SetActive(true);
				}
			}
		}


		public void F_SetHasLearn(bool hasLearn)
		{
			if (hasLearn)
			{
				m_Icon.color = Color.white;
			}
			else
			{
				// An unlearned skill shows a black icon and may get the unlock hint. m_HasLearn is
				// updated only after the hint check.
				m_Icon.color = Color.black;
				RefreshDeblockMark();
			}
			m_HasLearn = hasLearn;
		}
		public bool V_IsNew
		{
			get{return this.m_IsNew;}
			set
			{
				if(m_IsNew != value)
				{
					this.m_IsNew = value;
					m_NewMark.SetActive(m_IsNew);
				}
			}
		}

		public bool V_HasLearn { get { return m_HasLearn; } }
		public CSkillModel V_Cfg { get { return m_Cfg; } }

		public void F_SetParent(PanelSkillbookBase pParent)
		{
			m_Parent = pParent;
		}

		public int V_ModelId { get { return m_ModelId; } }

		public void F_ShowHaveMark(bool show)
		{
            m_IsHave = show;
			m_HaveMark.SetActive(show);
		}


		public void F_OverturnBg(bool val)
		{
			if(val)
			{
				// A 180-degree turn about Y mirrors the background horizontally.
				m_Bg.transform.localRotation = Quaternion.Euler(0,180,0);
			}
			else
			{
				m_Bg.transform.localRotation = Quaternion.identity;
			}
		}

		public EM_SKillPage F_GetSkillType()
		{ 
			return m_SkillType;
		}

        //设置技能显示名
        private void SetName(string pName)
        {
            m_NameLabel.text = pName;
        }

        //设置技能显示图标
        private void SetIcon(string iconPath, string iconName)
        {
            AtlasHelper.GetInstance().F_ChangeImageAtlas(this.m_Icon, iconPath, false, iconName, null);
        }

        private void OnClick()
        {
            // The parent is told first; the new mark is then cleared locally and removed from
            // SkillMgr.
            m_Parent.F_SetSelectItem(m_ModelId);

			if(m_IsNew)
			{   
			    V_IsNew = false;
                SkillMgr.GetInstance().V_SkillModel.F_RemoveNewSkill(m_ModelId);
			}
        }
    }
}
