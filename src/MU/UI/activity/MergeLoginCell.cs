using System.Collections.Generic;
using MU.Common;
using MU.Define;
using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.activity
{
	/// <summary>
	/// One reward row of the merge-server league tabs. The text is one entry of the activity's
	/// q_items_show: "title|items" or just "items", items ';'-separated "modelId_num[_bind_job]"
	/// (job-filtered). The state is the award byte of the activity info: 1 claimable, 2
	/// claimed, anything else not reached. The claim button asks for the award of the row's
	/// reward kind (the function type's row order: leader, member, joined).
	/// </summary>
	public class MergeLoginCell : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_TitleLabel;
		[SerializeField]
		private List<ItemIconBase> m_Icons = new List<ItemIconBase>();
		[SerializeField]
		private UIButton m_GetBtn;
		[SerializeField]
		private GameObject m_HasGetMark;
		[SerializeField]
		private GameObject m_NotReachMark;

		private EM_FunctionType m_FunctionType;
		private int m_ActivityId;
		private byte m_State;

		void Start()
		{
			if (m_GetBtn != null)
			{
				EventDelegate.Set(m_GetBtn.onClick, OnClickGet);
			}
		}

		public void F_Refresh(string reward, EM_FunctionType functionType, int activityId, byte state)
		{
			m_FunctionType = functionType;
			m_ActivityId = activityId;
			m_State = state;
			if (string.IsNullOrEmpty(reward))
			{
				return;
			}
			string[] parts = reward.Split('|');
			string items = parts[parts.Length - 1];
			if (m_TitleLabel != null)
			{
				m_TitleLabel.text = parts.Length > 1 ? Localization.Get(parts[0]) : string.Empty;
			}
			int job = BattleMgr.GetInstance().V_UserModel.V_Job;
			List<string[]> shown = new List<string[]>();
			string[] entries = items.Split(';');
			for (int i = 0; i < entries.Length; i++)
			{
				string[] fields = entries[i].Split('_');
				if (fields.Length < 2)
				{
					continue;
				}
				if (fields.Length > 3 && !UtilJob.F_JudgeCurJobProfession(fields[3], job))
				{
					continue;
				}
				shown.Add(fields);
			}
			for (int i = 0; i < m_Icons.Count; i++)
			{
				bool show = i < shown.Count;
				m_Icons[i].gameObject.SetActive(show);
				if (show)
				{
					m_Icons[i].F_Refresh(int.Parse(shown[i][0]));
					m_Icons[i].F_SetNum(int.Parse(shown[i][1]));
					m_Icons[i].F_SetBind(shown[i].Length > 2 && shown[i][2] == "1");
				}
			}
			if (m_GetBtn != null)
			{
				m_GetBtn.gameObject.SetActive(state == 1);
			}
			if (m_HasGetMark != null)
			{
				m_HasGetMark.SetActive(state == 2);
			}
			if (m_NotReachMark != null)
			{
				m_NotReachMark.SetActive(state != 1 && state != 2);
			}
		}

		void OnClickGet()
		{
			if (m_State != 1)
			{
				return;
			}
			// Rows are laid out in award order, so the row's index in its list picks the award.
			int idx = GetComponentInParent<ScrollItem>().v_iIndex;
			EM_KaiFuRewardType type = idx == 0 ? EM_KaiFuRewardType.Guild_Leader
				: idx == 1 ? EM_KaiFuRewardType.Guild_Member : EM_KaiFuRewardType.Guild_Enter;
			ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(m_ActivityId, (byte)type);
		}
	}
}
