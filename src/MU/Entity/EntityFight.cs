/*
 * Base class for combat entities, holding a property dictionary and a buff list. F_GetProperty
 * reads any missing property as 0, and team and guild checks build on that. Changes that the UI
 * needs go through Refresh from Entity: F_SetPropertyAndNotify sends the new and old values, and
 * every buff change sends BuffInfoChange. F_CheckBuffLeftTime lowers each buff's remaining time by
 * one per call, so the caller decides the tick rate.
 */
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using System.Collections.Generic;
using UnityEngine;

namespace MU.Entity
{
	public abstract class EntityFight : Entity
	{
		/// <summary>
		/// Order matters: F_GetEffBuffGroupList keeps the later buff of each effect group in this
		/// order.
		/// </summary>
		public List<CBuffItem> V_BuffList = new List<CBuffItem>();
		public bool V_MaxBelmezaSpeed;
		public float V_DefMoveSpeed = 4.5f;
		public int V_BuffEffId;
		public List<byte> V_ElementList;
		public List<byte> V_MovePositions = new List<byte>();
		public CSkillModel V_NowUseSkill;
		protected Dictionary<EM_Property, long> m_DicProperty = new Dictionary<EM_Property, long>();
		protected EntityFight()
		{
		}
		public Dictionary<EM_Property, long> V_DicProperty
		{
			get
			{
				return this.m_DicProperty;
			}
			set
			{
				// Replaces the whole dictionary, so values held only in the old one are lost.
				this.m_DicProperty = value;
			}
		}
		public float V_Speed
		{
			get
			{
				return 20f;
			}
		}
		public long GetTeamID()
		{
			return this.F_GetProperty(EM_Property.TEAMID);
		}
		public long GetGuildID()
		{
			return this.F_GetProperty(EM_Property.GUILDID);
		}
		/// <summary>
		/// A team id of 0, including a missing TEAMID, never matches, so two entities without a
		/// team are not counted as teammates.
		/// </summary>
		public bool IsMyTeamMember(EntityFight model)
		{
			if (model == null)
			{
				return false;
			}
			long teamID = this.GetTeamID();
			return teamID != 0L && model.GetTeamID() == teamID;
		}
		public bool IsMyGuildMember(EntityFight model)
		{
			if (model == null)
			{
				return false;
			}
			long guildID = this.GetGuildID();
			return guildID != 0L && model.GetGuildID() == guildID;
		}
		/// <summary>
		/// Only the other entity's guild id is used; GuildMgr decides whether that guild is allied.
		/// </summary>
		public bool IsMyGuildAllianceMember(EntityFight model)
		{
			if (model == null)
			{
				return false;
			}
			long guildID = model.GetGuildID();
			return GuildMgr.GetInstance().v_model.F_IsUserAlliance(guildID);
		}
		/// <summary>
		/// Compares the other player's V_Invade with the global invade state in CrossServerMgr, not
		/// with this entity; non-players give false.
		/// </summary>
		public bool IsMySameInvadeStatePlayer(EntityFight model)
		{
			if (model == null || !(model is Player))
			{
				return false;
			}
			bool v_Invade = (model as Player).V_Invade;
			return CrossServerMgr.GetInstance().V_Model.V_InvadeState == v_Invade;
		}
		public bool IsMyDiffInvadeStateOffLinePlayer(EntityFight model)
		{
			if (model == null || !(model is Player))
			{
				return false;
			}
			Player player = model as Player;
			bool v_Invade = player.V_Invade;
			bool isDiffInvadeState = CrossServerMgr.GetInstance().V_Model.V_InvadeState != v_Invade;
			// True only when the invade states differ and the player's OFFLINEFIGHT property is
			// above 0.
			return isDiffInvadeState && player.F_GetProperty(EM_Property.OFFLINEFIGHT) > 0L;
		}
		public long F_GetProperty(EM_Property pType)
		{
			if (this.m_DicProperty.ContainsKey(pType))
			{
				return this.m_DicProperty[pType];
			}
			return 0L;
		}
		public void F_SetProperty(EM_Property pType, long pProperty)
		{
			this.m_DicProperty[pType] = pProperty;
		}
		public void F_SetPropertyAndNotify(EM_Property pType, long pProperty)
		{
			// Stays 0 when the property was never set, so the first notify reports an old value of
			// 0.
			long pOldValue = 0L;
			if (this.m_DicProperty.ContainsKey(pType))
			{
				pOldValue = this.m_DicProperty[pType];
			}
			this.m_DicProperty[pType] = pProperty;
			this.Refresh(pType, new object[]
			{
				pProperty,
				pOldValue
			});
		}
		public long HP
		{
			get
			{
				return 9999999999999L;
			}
			set
			{
				this.m_DicProperty[EM_Property.HP] = value;
			}
		}
		public virtual long F_GetAttackSpeed()
		{
			// The V_MaxBelmezaSpeed flag switches the read to MAXATKSPEED.
			if (this.V_MaxBelmezaSpeed)
			{
				return this.F_GetProperty(EM_Property.MAXATKSPEED);
			}
			return this.F_GetProperty(EM_Property.ATTACKSPEED);
		}
		public virtual float F_GetAttackAccAnimSpeed()
		{
			float animSpeed = 1f;
			long attackSpeed = this.F_GetAttackSpeed();
			// Example: attack speed 15000 gives 150, then 1.5; 30000 is capped at 200, giving 2.0;
			// 500 gives 0.05, which is logged and raised to 0.1.
			double speedPercent = attackSpeed / 100.0;
			if (speedPercent > 200.0)
			{
				speedPercent = 200.0;
			}
			animSpeed = (float)speedPercent / 100f;
			if (animSpeed > 2.5f)
			{
				Debuger.LogWarning(this.V_ID + "的攻击速度太大了，算出来为：" + animSpeed);
				animSpeed = 2.5f;
			}
			if (animSpeed < 0.1f)
			{
				Debuger.LogWarning(this.V_ID + "的攻击速度太小了，算出来为：" + animSpeed);
				animSpeed = 0.1f;
			}
			return animSpeed;
		}
		public float F_GetMoveAnimSpeed()
		{
			// With the fixed V_Speed of 20 and default 4.5, this gives 1 + 15.5 / 4.5 ≈ 4.44.
			return 1f + (this.V_Speed - this.V_DefMoveSpeed) / this.V_DefMoveSpeed;
		}
		public override string F_GetResPath()
		{
			return string.Empty;
		}
		/// <summary>
		/// A buff whose model id is already present replaces the old one at the same position and
		/// ignores pIndex; otherwise it is appended (pIndex -1) or inserted at pIndex.
		/// </summary>
		public void F_AddBuff(CBuffItem pInfo, int pIndex = -1)
		{
			for (int i = 0; i < this.V_BuffList.Count; i++)
			{
				if (this.V_BuffList[i].V_ModelID == pInfo.V_ModelID)
				{
					this.V_BuffList[i] = pInfo;
					this.Refresh(EM_PlayerEvent.BuffInfoChange, new object[0]);
					return;
				}
			}
			if (pIndex == -1)
			{
				this.V_BuffList.Add(pInfo);
			}
			else
			{
				this.V_BuffList.Insert(pIndex, pInfo);
			}
			this.Refresh(EM_PlayerEvent.BuffInfoChange, new object[0]);
		}
		/// <summary>
		/// Matches on the instance V_ID, not the model id; with no match it only logs an error and
		/// raises no event.
		/// </summary>
		public void F_DelBuff(long pID)
		{
			for (int i = 0; i < this.V_BuffList.Count; i++)
			{
				if (this.V_BuffList[i].V_ID == pID)
				{
					this.V_BuffList.RemoveAt(i);
					this.Refresh(EM_PlayerEvent.BuffInfoChange, new object[0]);
					return;
				}
			}
			Debuger.LogError("没找到buff，怎么删除");
		}
		/// <summary>
		/// Removes at most one buff for each listed model id, so a repeated id removes one more,
		/// and it raises a single event only if something was removed.
		/// </summary>
		public void F_TryDelBuffByModelId(ref List<int> iIdList)
		{
			bool removedAny = false;
			for (int i = 0; i < iIdList.Count; i++)
			{
				int modelId = iIdList[i];
				for (int j = 0; j < this.V_BuffList.Count; j++)
				{
					if (this.V_BuffList[j].V_ModelID == modelId)
					{
						this.V_BuffList.RemoveAt(j);
						removedAny = true;
						break;
					}
				}
			}
			if (removedAny)
			{
				this.Refresh(EM_PlayerEvent.BuffInfoChange, new object[0]);
			}
		}
		public void F_CleanBuff()
		{
			this.V_BuffList.Clear();
			// The event fires even when the list was already empty.
			this.Refresh(EM_PlayerEvent.BuffInfoChange, new object[0]);
		}
		public int F_GetCanShowIconBuff()
		{
			int iconBuffCount = 0;
			for (int i = 0; i < this.V_BuffList.Count; i++)
			{
				if (this.V_BuffList[i].V_BuffInfo != null && !string.IsNullOrEmpty(this.V_BuffList[i].V_BuffInfo.q_ico))
				{
					iconBuffCount++;
				}
			}
			return iconBuffCount;
		}
		public void F_GetCanShowIconBuff(List<CBuffItem> hasIconBuff)
		{
			hasIconBuff.Clear();
			for (int i = 0; i < this.V_BuffList.Count; i++)
			{
				if (this.V_BuffList[i].V_BuffInfo != null && !string.IsNullOrEmpty(this.V_BuffList[i].V_BuffInfo.q_ico))
				{
					hasIconBuff.Add(this.V_BuffList[i]);
				}
			}
		}
		public void F_GetEffBuffGroupList(List<CBuffItem> hasIconBuff)
		{
			hasIconBuff.Clear();
			for (int i = 0; i < this.V_BuffList.Count; i++)
			{
				this.CheckEffGroupInShowList(hasIconBuff, this.V_BuffList[i]);
			}
		}
		/// <summary>
		/// A buff with a nonzero q_swf_group replaces the earlier entry of the same group and moves
		/// to the end. Example: A(group 3), B(group 0), C(group 3) gives [A], then [A, B], then [A,
		/// B, C] with index 0 removed, giving [B, C]. Adding before RemoveAt(i) leaves index i
		/// pointing at the old entry.
		/// </summary>
		private void CheckEffGroupInShowList(List<CBuffItem> pList, CBuffItem pInfo)
		{
			if (pInfo.V_BuffInfo != null && pInfo.V_BuffInfo.q_swf_group != 0)
			{
				for (int i = 0; i < pList.Count; i++)
				{
					if (pList[i].V_BuffInfo != null && pList[i].V_BuffInfo.q_swf_group == pInfo.V_BuffInfo.q_swf_group)
					{
						pList.Add(pInfo);
						pList.RemoveAt(i);
						return;
					}
				}
				pList.Add(pInfo);
			}
			else
			{
				pList.Add(pInfo);
			}
		}
		public void F_CheckBuffLeftTime()
		{
			if (this.V_BuffList.Count > 0)
			{
				for (int i = 0; i < this.V_BuffList.Count; i++)
				{
					// Remaining time drops by one per call and stops at 0.
					if (this.V_BuffList[i].V_RemainTime > 0)
					{
						this.V_BuffList[i].V_RemainTime--;
					}
				}
			}
		}
		public bool IsHaveBuff(int pBuffModelID)
		{
			for (int i = 0; i < this.V_BuffList.Count; i++)
			{
				if (this.V_BuffList[i].V_ModelID == pBuffModelID)
				{
					return true;
				}
			}
			return false;
		}
		public bool IsHaveTypeBuff(int type)
		{
			for (int i = 0; i < this.V_BuffList.Count; i++)
			{
				// Both checks compare strings, so type is converted with ToString before matching
				// q_type_key.
				if (this.V_BuffList[i].V_BuffInfo.q_action_type_client == "6" && this.V_BuffList[i].V_BuffInfo.q_type_key == type.ToString())
				{
					return true;
				}
			}
			return false;
		}
	}
}
