using System.Collections.Generic;
using MU.Bag;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// The user's auto-fight: while the user's auto-fight state is on it picks the nearest
	/// living monster in view, walks up to it and uses the default skill on it. A manual move
	/// pauses it (state 10) and Back resumes it; the settings it changes go to the server (a
	/// setting the settings window only shows again, as its toggles refresh, sends nothing).
	/// </summary>
	public class AutoFightView : MonoBehaviour
	{
		public const int STATE_FIND = 0;
		public const int STATE_ATTACK = 1;
		public const int STATE_PAUSE = 10;

		/// <summary>
		/// Seconds a manually used skill keeps auto-fight from choosing its own.
		/// </summary>
		public const float MANUAL_SKILL_TIME = 2f;

		/// <summary>
		/// Grid cells from the target at which the user stops walking and attacks.
		/// </summary>
		public const int ATTACK_RANGE = 3;

		private int m_State = STATE_FIND;
		private int m_StateBeforePause = STATE_FIND;
		private bool m_PrePause;
		private int m_ManualSkillId;
		private float m_ManualSkillTime = -100f;
		private MonsterView m_Target;

		public int V_State
		{
			get { return m_State; }
		}

		public MonsterView V_Target
		{
			get { return m_Target; }
		}

		#region settings
		public void F_UpdateHPMPScale(byte pHp, byte pMp)
		{
			AutoFightModel model = AutoFightMgr.GetInstance().V_Model;
			if (model.V_HPScale == pHp && model.V_MPScale == pMp)
			{
				return;
			}
			model.V_HPScale = pHp;
			model.V_MPScale = pMp;
			AutoFightMgr.GetInstance().V_NetLogic.F_ReqPlugSetInfoMessage();
		}

		public void F_UpdateFunctionConfig(byte pConfig)
		{
			if (AutoFightMgr.GetInstance().V_Model.V_FunctionConfig.F_ToByte() == pConfig)
			{
				return;
			}
			AutoFightMgr.GetInstance().V_Model.V_FunctionConfig.F_ParseByte(pConfig);
			AutoFightMgr.GetInstance().V_NetLogic.F_ReqPlugSetInfoMessage();
		}

		public void F_UpdatePickUpConfig(byte pConfig)
		{
			if (AutoFightMgr.GetInstance().V_Model.V_PickUpConfig.F_ToByte() == pConfig)
			{
				return;
			}
			AutoFightMgr.GetInstance().V_Model.V_PickUpConfig.F_ParseByte(pConfig);
			AutoFightMgr.GetInstance().V_NetLogic.F_ReqPlugSetInfoMessage();
		}

		public void F_UpdateAutoFightType(AUTOFIGHT_TYPE pType)
		{
			if (AutoFightMgr.GetInstance().V_Model.V_FightType == pType)
			{
				return;
			}
			AutoFightMgr.GetInstance().V_Model.V_FightType = pType;
			AutoFightMgr.GetInstance().V_NetLogic.F_ReqPlugSetInfoMessage();
		}

		/// <summary>
		/// Sells every bag item the auto-sell table allows; equipment only when it was never
		/// strengthened, gemmed or washed.
		/// </summary>
		public void F_AutoSellAll()
		{
			Dictionary<int, CItemBase> items = BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo();
			List<long> sell = new List<long>();
			foreach (CItemBase item in items.Values)
			{
				if (item == null || !DBMgr.GetInstance().V_AutoSellDB.F_IsItemCanAutoSell(item))
				{
					continue;
				}
				CEquipItem equip = item as CEquipItem;
				if (equip != null && (equip.V_StrengthProficientVal > 0 || equip.V_GemInfo.Count > 0 || equip.V_IsWashed))
				{
					continue;
				}
				sell.Add(item.V_ID);
			}
			if (sell.Count > 0)
			{
				BattleMgr.GetInstance().V_ShopNetLogic.F_ReqSellItems(sell);
			}
		}
		#endregion

		#region states
		/// <summary>
		/// The user used a skill by hand: auto-fight leaves the skill choice to the user a moment.
		/// </summary>
		public void F_UserManualOperationSkill(int pSkillId)
		{
			m_ManualSkillId = pSkillId;
			m_ManualSkillTime = Time.time;
		}

		public int V_ManualSkillId
		{
			get { return m_ManualSkillId; }
		}

		/// <summary>
		/// Pauses auto-fight at the next frame (the user is about to take over).
		/// </summary>
		public void PreChangeState10()
		{
			m_PrePause = true;
		}

		/// <summary>
		/// Pauses auto-fight now (the user moves by hand).
		/// </summary>
		public void ChangeToState10()
		{
			m_PrePause = false;
			if (m_State != STATE_PAUSE)
			{
				m_StateBeforePause = m_State;
			}
			m_State = STATE_PAUSE;
		}

		/// <summary>
		/// Resumes auto-fight where it was before the pause.
		/// </summary>
		public void Back()
		{
			m_PrePause = false;
			if (m_State == STATE_PAUSE)
			{
				m_State = m_StateBeforePause;
			}
		}

		private void Update()
		{
			if (!BattleMgr.GetInstance().V_UserModel.V_AutoFightState)
			{
				m_Target = null;
				return;
			}
			if (m_PrePause)
			{
				ChangeToState10();
			}
			if (m_State == STATE_PAUSE)
			{
				return;
			}
			F_Step();
		}

		/// <summary>
		/// One auto-fight decision: find a target, walk to it, attack it.
		/// </summary>
		public void F_Step()
		{
			AllViewMgr all = BattleMgr.GetInstance().V_AllViewMgr;
			UserView user = all != null ? all.V_UserView : null;
			if (user == null || user.F_IsDead())
			{
				return;
			}
			if (m_Target == null || m_Target.F_IsDead())
			{
				m_Target = all.V_MonsterListView != null ? all.V_MonsterListView.F_GetNearestLiveMonster(user.V_EntityPos.V_Grid) : null;
				m_State = STATE_FIND;
				if (m_Target == null)
				{
					return;
				}
				user.F_EntitySelected(m_Target);
			}
			int distance = user.V_EntityPos.F_GridDistance(m_Target.V_EntityPos);
			if (distance > ATTACK_RANGE)
			{
				m_State = STATE_FIND;
				if (!user.F_IsMoving())
				{
					user.F_Move(m_Target.V_EntityPos.V_World, ATTACK_RANGE);
				}
				return;
			}
			m_State = STATE_ATTACK;
			if (Time.time - m_ManualSkillTime < MANUAL_SKILL_TIME)
			{
				return;
			}
			MU.Skill.SkillMgr.GetInstance().F_UserUseDefaultSkill();
		}
		#endregion
	}
}
