/*
 * One selectable cell in the skill-change grid, known to its PanelSkillChange parent by V_GridId.
 * F_Refresh shows an owned skill and clears the lock. F_SetLockInfo shows a locked slot and
 * records a ring ID for the unlock message. Clicks are ignored while the cell is grayed, show a
 * tip while it is locked, and otherwise select it in the parent and clear its new mark.
 */
using Core.Panel;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MU.Property;
using MU.Manager;
using MU.Tool;
using MU.Define;
using MU.Data.Config;
using MU.Common;
using MU.Skill;

namespace MU.UI.Skillbook
{
    public class SkillChangeItemView : BaseMonoBehaviour
    {
		[SerializeField]
		private UISprite			m_Icon;
		[SerializeField]
		private GameObject			m_SelectFrame;
		[SerializeField]
		private UISprite			m_LockSpr;
		[SerializeField]
		private UISprite			m_Bg;
		[SerializeField]
		private GameObject			m_new;
		private PanelSkillChange	m_Parent;
		private bool m_IsSelect;
		private bool m_IsLock = true;
		private int	m_RingId;
		private bool m_IsGray;
		private int m_SkillId;
		private bool m_IsNew;

		/// <summary>
		/// Stays -1 until the owner sets it; OnClick passes it to the parent, so it must be set,
		/// along with F_SetParent, before any click.
		/// </summary>
		public int V_GridId = -1;
		public bool V_IsNew
		{
			get{return this.m_IsNew;}
			set
			{
				// Only a real change touches the new-mark object, which may be unassigned.
				if(m_IsNew != value)
				{
					this.m_IsNew = value;
					if(m_new != null)
					{
						m_new.SetActive(m_IsNew);
					}
				}
			}
		}

		private void ClearView()
		{
			m_Icon.atlas = null;
		}

		private void ClearLock()
		{
			m_IsLock = false;
			m_LockSpr.gameObject.SetActive(false);
		}

		public void F_SetParent(PanelSkillChange parent)
		{
			m_Parent = parent;
		}

		public void F_SetSelect(bool pSelect)
		{
			if (m_IsSelect == pSelect)
			{
				return;
			}
			m_IsSelect = pSelect;
			m_SelectFrame.SetActive(pSelect);
		}

		private void SetIcon(string iconName)
		{ 
			string _iconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon,iconName);
			if (!string.IsNullOrEmpty(iconName))
			{
				AtlasHelper.GetInstance().F_ChangeImageAtlas(this.m_Icon, _iconPath, false, iconName, null);
			}
		}

		/// <summary>
		/// A null item only clears the icon, keeping the lock and new state from before. This
		/// method turns the new mark on when SkillMgr lists the skill as new, but never turns it
		/// off; OnClick does that.
		/// </summary>
		public void F_Refresh(CSkillItem item)
		{
			if (item == null)
			{
				ClearView();
				return;
			}
			
			m_SkillId = item.V_ModelID;

            ClearLock();
            SetIcon(item.V_SkillModelCfg.q_icon_round);

			if(SkillMgr.GetInstance().V_SkillModel.V_NewSkills.Contains(m_SkillId))
			{
				V_IsNew = true;	
			}
        }

        public void F_SetLockInfo(int skillModelId, int ringId)
        {
			m_IsLock = true;
			m_LockSpr.gameObject.SetActive(true);

			m_RingId = ringId;
            CSkillModel _skilllModelCfg = DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(skillModelId,1);
            // If no config is found, the icon is left as it was.
            if (_skilllModelCfg != null)
            {
                SetIcon(_skilllModelCfg.q_icon_round);
            }
        }

        public int F_GetSkillId()
        {
            return m_SkillId;
        }

		public void F_SetGray(bool val)
		{
			m_IsGray = val;
			// Graying applies a near-black tint to the icon and background. The lock sprite is
			// tinted only while the cell is locked.
			Color c = val ? new Color(0.001f,0.001f,0.001f) : Color.white;
			m_Icon.color = c;
			m_Bg.color = c;
			if(m_IsLock)
			{
				m_LockSpr.color = c;
			}
		}

        private void OnClick()
        {
			if(m_IsGray)
			{
				return;
			}
            if (m_IsLock)
            {
                // A locked click shows a fixed system message as a tip. If the ring config exists,
                // its name is substituted into the text; otherwise the raw message is shown.
                CSystemmessage _sysMsg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(107012);
                if (_sysMsg != null)
                {
                    string _sysMsgStr = _sysMsg.q_system_message;
                    CRing _ringCfg = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(m_RingId);
                    if (_ringCfg != null)
                    {
                        List<string> _paramList = new List<string>();
                        _paramList.Add(_ringCfg.q_name);
                        _sysMsgStr = MU.Common.Util.F_ParseStaticStrByList(_sysMsg.q_system_message, _paramList);
                    }
                    object[] _param = new object[] { _sysMsgStr };
                    UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, _param, false, true);
                }

                return;
            }
			// Selection goes through the parent by grid ID. The new flag is then cleared both here
			// and in SkillMgr, so it stays off on later refreshes.
			m_Parent.F_SetSelectItem(V_GridId);
			if(m_IsNew)
			{
				V_IsNew = false;
				SkillMgr.GetInstance().V_SkillModel.F_RemoveNewSkill(m_SkillId);
			}
		}
	}
}
