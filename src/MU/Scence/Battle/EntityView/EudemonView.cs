using System.Collections.Generic;
using MU.Base.Eudemon;
using MU.Define;
using MU.UI.EudemonTalk;
using MU.UI.HeadUI;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// A player's eudemon (magic book companion): it follows its owner and says the lines its
	/// talk script triggers over its head.
	/// </summary>
	public class EudemonView : EntityFightView
	{
		/// <summary>
		/// Grid distance from the owner past which the eudemon walks after it (to a free cell within
		/// this distance of the owner).
		/// </summary>
		private const int FOLLOW_DIS = 3;

		/// <summary>
		/// Grid distance past which the eudemon is put beside its owner at once (a map change, a
		/// jump) instead of walking.
		/// </summary>
		private const int MAX_DIS = 30;

		protected PlayerView m_OwnerView;

		/// <summary>
		/// The talk script of the user's own eudemon; null for other players' eudemons.
		/// </summary>
		public UserEudemonTalk V_UserEudemonTalk;

		private Queue<string> m_Talks = new Queue<string>();

		public CUserEudemon F_GetUserEudemonInfo()
		{
			return m_Entity as CUserEudemon;
		}

		public PlayerView V_OwnerView
		{
			get { return m_OwnerView; }
		}

		/// <summary>
		/// Shows pEudemon next to pOwner.
		/// </summary>
		public void F_InitEudemonView(PlayerView pOwner, CUserEudemon pEudemon)
		{
			m_OwnerView = pOwner;
			if (pOwner != null)
			{
				transform.position = pOwner.transform.position;
			}
			F_InitViewInfo(pEudemon);
		}

		/// <summary>
		/// A line to say: shown in the head bar's dialog, or queued until the head bar is in.
		/// </summary>
		public void F_AddTalk(EM_EudemonTalkTriggerType pType, string pText)
		{
			if (string.IsNullOrEmpty(pText))
			{
				return;
			}
			EudemonHeadUI head = m_HeadUI as EudemonHeadUI;
			if (head != null && !head.V_IsTalking)
			{
				head.F_ShowTalkDialog(pText);
			}
			else
			{
				m_Talks.Enqueue(pText);
			}
		}

		/// <summary>
		/// The head bar that shows the lines (EudemonHeadUI), as the element spirit's.
		/// </summary>
		protected override void CreateHeadUI()
		{
			HeadUIPath = MU.Tool.PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.WordEffect, "HeadUI/headui_eudemon");
			base.CreateHeadUI();
		}

		/// <summary>
		/// The user's eudemon got exp (the model tells its bound views).
		/// </summary>
		public void F_OnEudemonExpChange(int pExp)
		{
			CUserEudemon eudemon = F_GetUserEudemonInfo();
			if (eudemon != null)
			{
				eudemon.V_Exp = pExp;
			}
		}

		public void F_RefreshEudemonAttrs(List<CEudemonAttr> pAttrs)
		{
			CUserEudemon eudemon = F_GetUserEudemonInfo();
			if (eudemon != null)
			{
				eudemon.F_RefreshProps(pAttrs);
			}
		}

		/// <summary>
		/// The whole skill set (skill model id -> level).
		/// </summary>
		public void F_RefreshEudemonAllSkills(Dictionary<int, int> pSkills)
		{
			CUserEudemon eudemon = F_GetUserEudemonInfo();
			if (eudemon != null)
			{
				eudemon.F_RefreshAllSkills(pSkills);
			}
		}

		public void F_RefreshEudemonSkillLv(int pSkillModelId, int pLv)
		{
			CUserEudemon eudemon = F_GetUserEudemonInfo();
			if (eudemon != null)
			{
				eudemon.F_RefreshEudemonSkillLv(pSkillModelId, pLv);
			}
		}

		/// <summary>
		/// The attribute items that may each be used once, with their use state.
		/// </summary>
		public void F_EudemonAttrItemsUseOnce(List<CEudemonAttrUseItem> pItems)
		{
			CUserEudemon eudemon = F_GetUserEudemonInfo();
			if (eudemon != null)
			{
				eudemon.F_RefreAllhUseOnceItems(pItems);
			}
		}

		/// <summary>
		/// Keeps the eudemon by its owner, as the guard pet does: farther than MAX_DIS grids it is
		/// put beside the owner; farther than FOLLOW_DIS it walks, a little faster than the owner,
		/// to a free cell near the owner; otherwise it stays where it is.
		/// </summary>
		private void FollowOwner()
		{
			if (m_OwnerView == null || m_Entity == null)
			{
				return;
			}
			int distance = V_EntityPos.F_GridDistance(m_OwnerView.V_EntityPos);
			if (distance > MAX_DIS)
			{
				F_StopMove();
				V_EntityPos.V_Grid = m_OwnerView.V_EntityPos.V_Grid + new Vector2(1, 1);
			}
			else if (distance > FOLLOW_DIS && !F_IsMoving())
			{
				F_Move(m_OwnerView.V_EntityPos.F_GetRandomPositonCanMove(FOLLOW_DIS));
				if (m_Motor != null && m_OwnerView.F_GetPlayerModel() != null)
				{
					m_Motor.V_Speed = m_OwnerView.F_GetPlayerModel().V_Speed + 0.65f;
				}
			}
		}

		protected override void Update()
		{
			base.Update();
			FollowOwner();
			EudemonHeadUI head = m_HeadUI as EudemonHeadUI;
			if (head != null && !head.V_IsTalking && m_Talks.Count > 0)
			{
				head.F_ShowTalkDialog(m_Talks.Dequeue());
			}
		}
	}
}
