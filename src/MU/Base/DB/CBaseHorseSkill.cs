/*
 * Builds a client-side view of one horse skill at one level from its config row. Two constructors
 * take a config row directly: one is not learned and takes the lock flag from the caller, the
 * other is learned and unlocked. The third finds the row from server data by id and level. Each
 * splits q_need_level into a required layer and level, looks up the matching horse config, then
 * fetches the next level's row and the group's max level, so the DBMgr config stores must already
 * be loaded.
 */
using MU.Data.Config;
using MU.Data.Net;
using MU.Manager;
using System;
using UnityEngine;

namespace MU.Base.DB
{
	public class CBaseHorseSkill
	{
		/// <summary>
		/// Config row for the current level, and the source of type, cooldown and requirement
		/// values.
		/// </summary>
		public CHorseSkill cfg;
		/// <summary>
		/// Row for the same group at level V_Lv + 1; the next-level requirement fields are filled
		/// only when this is non-null and otherwise stay 0.
		/// </summary>
		public CHorseSkill nextCfg;
		public CHorse horseConfig;
		public int V_GroupId;
		public int V_Lv;
		public bool V_IsLock;
		public int V_CurCD;
		public byte V_Type;
		public int V_ModelID;
		public int V_Id;
		public bool V_IsLearn;
		/// <summary>
		/// Each constructor overwrites this initial 15 with GetSkillMaxNum for the group.
		/// </summary>
		public int V_MaxLv = 15;
		public int V_NeedLayer;
		public int V_NeedLevel;
		public int V_NextSkillNeedLayer;
		public int V_NextSkillNeedLevel;
		public CBaseHorseSkill(CHorseSkill data, bool isLock)
		{
			this.cfg = data;
			this.V_Id = data.q_id;
			this.V_ModelID = data.q_skill_id;
			this.V_Lv = data.q_level;
			this.V_IsLearn = false;
			this.V_IsLock = isLock;
			this.V_Type = (byte)this.cfg.q_type;
			this.V_CurCD = this.cfg.q_cd;
			this.V_GroupId = data.q_skill_id;
			// q_need_level is read as text "layer_level", e.g. 3_5 gives V_NeedLayer 3 and
			// V_NeedLevel 5; text without '_' makes array[1] throw, and a non-numeric part makes
			// int.Parse throw.
			string[] array = data.q_need_level.ToString().Split(new char[]
			{
				'_'
			});
			this.V_NeedLayer = int.Parse(array[0]);
			this.V_NeedLevel = int.Parse(array[1]);
			this.horseConfig = DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(this.V_NeedLayer, this.V_NeedLevel, 0, false);
			// Example: a level 4 skill asks for level 5 of its group (q_skill_id) to get the next
			// upgrade's requirement.
			int level = this.V_Lv + 1;
			this.nextCfg = DBMgr.GetInstance().V_HorseSkillConfigDB.F_GetHorseSkillByGroupIdAndLevel(data.q_skill_id, level);
			if (this.nextCfg != null)
			{
				array = this.nextCfg.q_need_level.ToString().Split(new char[]
				{
					'_'
				});
				this.V_NextSkillNeedLayer = int.Parse(array[0]);
				this.V_NextSkillNeedLevel = int.Parse(array[1]);
			}
			this.V_MaxLv = DBMgr.GetInstance().V_HorseSkillConfigDB.GetSkillMaxNum(this.V_GroupId);
		}
		public CBaseHorseSkill(CHorseSkill data)
		{
			this.cfg = data;
			this.V_Id = data.q_id;
			this.V_ModelID = data.q_skill_id;
			this.V_Lv = data.q_level;
			this.V_IsLearn = true;
			this.V_IsLock = false;
			this.V_Type = (byte)this.cfg.q_type;
			this.V_CurCD = this.cfg.q_cd;
			this.V_GroupId = data.q_skill_id;
			string[] array = data.q_need_level.ToString().Split(new char[]
			{
				'_'
			});
			this.V_NeedLayer = int.Parse(array[0]);
			this.V_NeedLevel = int.Parse(array[1]);
			this.horseConfig = DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(this.V_NeedLayer, this.V_NeedLevel, 0, false);
			int level = this.V_Lv + 1;
			this.nextCfg = DBMgr.GetInstance().V_HorseSkillConfigDB.F_GetHorseSkillByGroupIdAndLevel(data.q_skill_id, level);
			if (this.nextCfg != null)
			{
				array = this.nextCfg.q_need_level.ToString().Split(new char[]
				{
					'_'
				});
				this.V_NextSkillNeedLayer = int.Parse(array[0]);
				this.V_NextSkillNeedLevel = int.Parse(array[1]);
			}
			this.V_MaxLv = DBMgr.GetInstance().V_HorseSkillConfigDB.GetSkillMaxNum(this.V_GroupId);
		}
		public CBaseHorseSkill(HorseSkillInfo data)
		{
			// data.id is passed as the group id with the server level, so here V_Id holds that
			// group value, while the other constructors store the row's q_id.
			this.cfg = DBMgr.GetInstance().V_HorseSkillConfigDB.F_GetHorseSkillByGroupIdAndLevel(data.id, data.level);
			string[] array = this.cfg.q_need_level.ToString().Split(new char[]
			{
				'_'
			});
			this.V_NeedLayer = int.Parse(array[0]);
			this.V_NeedLevel = int.Parse(array[1]);
			this.horseConfig = DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(this.V_NeedLayer, this.V_NeedLevel, 0, false);
			this.V_Id = data.id;
			this.V_ModelID = this.cfg.q_skill_id;
			this.V_Lv = data.level;
			this.V_IsLock = false;
			this.V_IsLearn = true;
			this.V_Type = (byte)this.cfg.q_type;
			this.V_CurCD = this.cfg.q_cd;
			this.V_GroupId = this.cfg.q_skill_id;
			int level = this.V_Lv + 1;
			this.nextCfg = DBMgr.GetInstance().V_HorseSkillConfigDB.F_GetHorseSkillByGroupIdAndLevel(this.cfg.q_skill_id, level);
			if (this.nextCfg != null)
			{
				array = this.nextCfg.q_need_level.ToString().Split(new char[]
				{
					'_'
				});
				this.V_NextSkillNeedLayer = int.Parse(array[0]);
				this.V_NextSkillNeedLevel = int.Parse(array[1]);
			}
			this.V_MaxLv = DBMgr.GetInstance().V_HorseSkillConfigDB.GetSkillMaxNum(this.V_GroupId);
		}
		public void F_UpdateAllAtt()
		{
		}
		/// <summary>The skill id of this row's config (the group id).</summary>
		public int q_skill_id
		{
			get { return cfg.q_skill_id; }
		}
		/// <summary>The config's learn cost, "itemId_count".</summary>
		public string q_item
		{
			get { return cfg.q_item; }
		}
	}
}
