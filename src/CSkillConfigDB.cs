/*
 * Loads the skill-related config tables from CfgManager into in-memory dictionaries and answers
 * lookups from gameplay and UI code. F_InitConfigInfo fills every cache, and
 * F_UnLoadNoUseConfigInfo empties them; after that, lookups miss, except buff and default-skill
 * lookups, which read CfgManager directly. Skills, learnable skills, buffs, innate and invade
 * skills are taken whole, keyed as the config manager keys them. Battle skills, combos and
 * talent/genius skills are regrouped: battle skill id lists per type, combo steps sorted per
 * skill, and talent skills per job and type. F_SkillComboSetInfo joins two caches by cloning a
 * cached skill model and overlaying one combo step onto the copy.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MU.Base.DB;
using MU.Common;
using MU.Data.Config;
using MU.Scence.Battle;

public class CSkillConfigDB : ConfigBase
{
    
    /// <summary>
    /// Keyed by "modelId_level" strings, as built in F_GetSkillInfo; it is null until InitAllSkill
    /// runs, so lookups before F_InitConfigInfo throw.
    /// </summary>
    private Dictionary<string, CSkillModel> m_AllSkill;
    
    /// <summary>
    /// Keyed the same "modelId_level" way, as built in F_GetCanStudySkill.
    /// </summary>
    private Dictionary<string, CSkillSource> m_CanUseSkill;
    
    /// <summary>
    /// Maps a battle skill q_type to the positive ids found in its q_skill_N columns; keys offset
    /// by 10000 are the ones read by F_GetUseSkillById.
    /// </summary>
    private Dictionary<int, List<int>> m_BattlesSkill = new Dictionary<int, List<int>>();
    
    private Dictionary<int, CBuff> m_BuffInfo = new Dictionary<int, CBuff>();
    
    /// <summary>
    /// Per q_skillID, combo steps in ascending q_pre_combo order; a step's position in the list is
    /// the combo index callers pass in.
    /// </summary>
    private Dictionary<int, List<CSkillCombo>> m_SkillCombo = new Dictionary<int, List<CSkillCombo>>();
    
    private Dictionary<string, CInnateSkill> m_InnateSkillList = new Dictionary<string, CInnateSkill>();
    
    /// <summary>
    /// Job, then q_first_type, then a TalentSkillList whose three lists are split by q_second_type.
    /// </summary>
    private Dictionary<int, Dictionary<int, TalentSkillList>> m_talentSkillDic = new Dictionary<int, Dictionary<int, TalentSkillList>>();
    
    /// <summary>
    /// Genius skill id, then level, then the row for that level.
    /// </summary>
    private Dictionary<int, Dictionary<int, CGeniusSkill>> m_geniusStrengthDic = new Dictionary<int, Dictionary<int, CGeniusSkill>>();
    
    private Dictionary<int, CInvadeSkill> m_invadeSkillDic = new Dictionary<int, CInvadeSkill>();
    
    public CSkillConfigDB()
    {
        
    }
    
    /// <summary>
    /// Must run before any lookup; each Init step fills its own field and reads no other cache.
    /// </summary>
    public override void F_InitConfigInfo()
    {
        this.InitAllSkill();
        this.InitPlayerCanUseSkill();
        this.InitSkillCombo();
        this.InitBattleSkill();
        this.InitUsefulBuff();
        this.InitInnateSkill();
        this.InitTalentSkill();
        this.InitInvadeSkillDic();
    }
    
    public override void F_UnLoadNoUseConfigInfo()
    {
        if (this.m_AllSkill != null)
        {
            this.m_AllSkill.Clear();
        }

        this.F_UnloadMapMonsterHasSkill();
        if (this.m_CanUseSkill != null)
        {
            this.m_CanUseSkill.Clear();
        }

        // Empties each list in place, so a list already handed out by F_GetBattleSkillById or
        // F_GetUseSkillById becomes empty for its holder too.
        foreach (var o in this.m_BattlesSkill)
        {
            o.Value.Clear();
        }

        if (this.m_BattlesSkill != null)
        {
            this.m_BattlesSkill.Clear();
        }

        if (this.m_BuffInfo != null)
        {
            this.m_BuffInfo.Clear();
        }

        if (this.m_SkillCombo != null)
        {
            this.m_SkillCombo.Clear();
        }

        if (this.m_InnateSkillList != null)
        {
            this.m_InnateSkillList.Clear();
        }

        if (this.m_talentSkillDic != null)
        {
            this.m_talentSkillDic.Clear();
        }

        if (this.m_geniusStrengthDic != null)
        {
            this.m_geniusStrengthDic.Clear();
        }

        this.m_invadeSkillDic.Clear();
    }
    
    private void InitInvadeSkillDic()
    {
        // Replaces the field with the manager's dictionary rather than copying rows into the one
        // created at construction.
        this.m_invadeSkillDic = CfgManager.GetInstance().getAllCfgItems<int, CInvadeSkill>(CInvadeSkill.TableName);
    }
    
    /// <summary>
    /// Returns the cached dictionary itself, so changes made by a caller change the cache.
    /// </summary>
    public Dictionary<int, CInvadeSkill> F_GetAllInvadeSkill()
    {
        return this.m_invadeSkillDic;
    }
    
    /// <summary>
    /// Builds a new dictionary of invade skills whose q_skill_id equals ringId and whose q_job is
    /// 0, meaning any job, or equals the base job of the current battle user. A row with q_job 0
    /// always passes the job test; a nonzero q_job must match UtilJob.F_GetBaseJobId, not the raw
    /// job value.
    /// </summary>
    public Dictionary<int, CInvadeSkill> F_GetInvadeSkillByRingId(int ringId)
    {
        var result = new Dictionary<int, CInvadeSkill>();
        // Needs BattleMgr's user model to be set, because the job filter depends on it.
        int job = BattleMgr.GetInstance().V_UserModel.V_Job;
        var iter = this.m_invadeSkillDic.GetEnumerator();
        while (iter.MoveNext())
        {
            if (iter.Current.Value.q_skill_id == ringId)
            {
                if (iter.Current.Value.q_job == 0)
                {
                    result.Add(iter.Current.Key, iter.Current.Value);
                }
                else
                {
                    if (iter.Current.Value.q_job == UtilJob.F_GetBaseJobId(job))
                    {
                        result.Add(iter.Current.Key, iter.Current.Value);
                    }
                }
            }
        }

        iter.Dispose();
        return result;
    }
    
    /// <summary>
    /// Returns null for an unknown key instead of throwing.
    /// </summary>
    public CInvadeSkill F_GetInvadeSkillConfig(int keyId)
    {
        if (this.m_invadeSkillDic.ContainsKey(keyId))
        {
            return this.m_invadeSkillDic[keyId];
        }

        return null;
    }
    
    private void InitAllSkill()
    {
        this.m_AllSkill = CfgManager.GetInstance().getAllCfgItems<string, CSkillModel>(CSkillModel.TableName);
    }
    
    private void InitPlayerCanUseSkill()
    {
        this.m_CanUseSkill = CfgManager.GetInstance().getAllCfgItems<string, CSkillSource>(CSkillSource.TableName);
    }
    
    /// <summary>
    /// Keeps a skill only if q_job_client is non-empty, q_ui_visible is exactly 1 and
    /// UtilJob.IsFitJob accepts the job; the order follows the dictionary's enumeration.
    /// </summary>
    public List<CSkillModel> F_GetAllJobShowSkills(int job)
    {
        var result = new List<CSkillModel>();
        foreach (var skill in this.m_AllSkill.Values)
        {
            if (!string.IsNullOrEmpty(skill.q_job_client) && skill.q_ui_visible == 1 &&
                UtilJob.IsFitJob(skill.q_job_client, job))
            {
                result.Add(skill);
            }
        }

        return result;
    }
    
    /// <summary>
    /// Rows with q_type 0 are skipped; each other row yields the values of properties q_skill_1
    /// through q_skill_99 that exist and are greater than 0, in column order.
    /// </summary>
    private void InitBattleSkill()
    {
        CBattleskill info = null;
        CfgManager.GetInstance().Foreach<CBattleskill>(CBattleskill.TableName, delegate(Bean obj)
        {
            info = (CBattleskill) obj;
            if (info.q_type != 0)
            {
                List<int> tempSkillList = new List<int>();
                for (int i = 1; i < 100; i++)
                {
                    string strProName = "q_skill_" + i;
                    Type infotype = typeof(CBattleskill);
                    // A missing property returns null and that index is skipped, so the table may
                    // define fewer than 99 skill columns.
                    PropertyInfo pro = infotype.GetProperty(strProName);
                    if (pro != null)
                    {
                        // The unboxing cast needs each q_skill_N property to be an int; any other
                        // type throws InvalidCastException.
                        int skillValue = (int) pro.GetValue(info, null);
                        if (skillValue > 0)
                        {
                            tempSkillList.Add(skillValue);
                        }
                    }
                }

                // Dictionary.Add throws if two rows share a q_type, and also if this runs again
                // without the unload step in between.
                this.m_BattlesSkill.Add(info.q_type, tempSkillList);
            }

            return false;
        });
    }
    
    /// <summary>
    /// The long argument is narrowed to int before lookup; the returned list is the cached one, or
    /// null when the type is absent.
    /// </summary>
    public List<int> F_GetBattleSkillById(long pJobArr)
    {
        int type = (int) pJobArr;
        if (this.m_BattlesSkill.ContainsKey(type))
        {
            return this.m_BattlesSkill[type];
        }
        else
        {
            return null;
        }
    }
    
    public List<int> F_GetUseSkillById(long pJobArr)
    {
        // The cast happens before the addition, so pJobArr 3 looks up type 10003.
        int type = (int) pJobArr + 10000;
        if (this.m_BattlesSkill.ContainsKey(type))
        {
            return this.m_BattlesSkill[type];
        }
        else
        {
            return null;
        }
    }
    
    public void F_UnloadMapMonsterHasSkill()
    {
    }
    
    private CSkillModel GetMonsterSkillInfoById(string pSkillId)
    {
        return this.F_GetSkillInfoById(pSkillId);
    }
    
    /// <summary>
    /// Builds the "modelId_level" key, e.g. model 1001 at level 3 becomes "1001_3".
    /// </summary>
    public CSkillSource F_GetCanStudySkill(int pModelId, int pLevel)
    {
        string skillSourceId = pModelId.ToString() + "_" + pLevel.ToString();
        return this.F_GetCanStudySkillById(skillSourceId);
    }
    
    public CSkillSource F_GetCanStudySkillById(string pId)
    {
        // On a miss an error is logged with the id, and null is returned.
        if (this.m_CanUseSkill.ContainsKey(pId))
        {
            return this.m_CanUseSkill[pId];
        }
        else
        {
            Debuger.LogError("没有找到可学习技能信息，id:" + pId);
            return null;
        }
    }
    
    /// <summary>
    /// Level defaults to 1, so F_GetSkillInfo(1001) looks up "1001_1".
    /// </summary>
    public CSkillModel F_GetSkillInfo(int pModelId, int pLevel = 1)
    {
        string skillId = string.Format("{0}_{1}", pModelId.ToString(), pLevel.ToString());
        return this.F_GetSkillInfoById(skillId);
    }
    
    /// <summary>
    /// Returns the cached instance, not a copy, and writes 2000 into any of the four effect
    /// durations that are 0 or negative. The change lands in the cache, so every later reader of
    /// that model, including clones made from it, sees 2000.
    /// </summary>
    public CSkillModel F_GetSkillInfoById(string pSkillId)
    {
        if (this.m_AllSkill.ContainsKey(pSkillId))
        {
            CSkillModel info = this.m_AllSkill[pSkillId];
            if (info.q_use_effect_time <= 0)
            {
                info.q_use_effect_time = 2000;
            }

            if (info.q_hit_effect_time <= 0)
            {
                info.q_hit_effect_time = 2000;
            }

            if (info.q_ground_effect_time <= 0)
            {
                info.q_ground_effect_time = 2000;
            }

            if (info.q_hit_ground_effect_time <= 0)
            {
                info.q_hit_ground_effect_time = 2000;
            }

            return info;
        }
        else
        {
            return null;
        }
    }
    
    private void InitUsefulBuff()
    {
        this.m_BuffInfo = CfgManager.GetInstance().getAllCfgItems<int, CBuff>(CBuff.TableName);
    }
    
    /// <summary>
    /// Each row is filed twice: under job and first type by its second type, and under skill id and
    /// level in m_geniusStrengthDic. Nothing is cleared here first, so the unload step is what
    /// resets these maps between loads.
    /// </summary>
    private void InitTalentSkill()
    {
        List<CGeniusSkill> infos = CfgManager.GetInstance().getAllCfgItems<CGeniusSkill>(CGeniusSkill.TableName);
        for (int i = 0; i < infos.Count; i++)
        {
            CGeniusSkill skill = infos[i];
            if (!this.m_talentSkillDic.ContainsKey(skill.q_job))
            {
                this.m_talentSkillDic[skill.q_job] = new Dictionary<int, TalentSkillList>();
            }

            if (!this.m_talentSkillDic[skill.q_job].ContainsKey(skill.q_first_type))
            {
                this.m_talentSkillDic[skill.q_job][skill.q_first_type] = new TalentSkillList();
            }

            TalentSkillList list = this.m_talentSkillDic[skill.q_job][skill.q_first_type];
            // Second types other than 1, 2 and 3 go into no list, though the first-type entry is
            // still created above.
            switch (skill.q_second_type)
            {
                case 1:
                    list.V_AttackList.Add(skill);
                    break;
                case 2:
                    list.V_DefList.Add(skill);
                    break;
                case 3:
                    list.V_CommonList.Add(skill);
                    break;
            }

            if (!this.m_geniusStrengthDic.ContainsKey(skill.q_skill_id))
            {
                this.m_geniusStrengthDic.Add(skill.q_skill_id, new Dictionary<int, CGeniusSkill>());
            }

            // Indexer assignment means a later row with the same skill id and level replaces the
            // earlier one.
            this.m_geniusStrengthDic[skill.q_skill_id][skill.q_level] = skill;
        }
    }
    
    /// <summary>
    /// Null unless both the id and the level are present.
    /// </summary>
    public CGeniusSkill F_GetGeniusSkillByIdAndLevel(int pId, int pLevel)
    {
        if (this.m_geniusStrengthDic.ContainsKey(pId) && this.m_geniusStrengthDic[pId].ContainsKey(pLevel))
        {
            return this.m_geniusStrengthDic[pId][pLevel];
        }
        return null;
    }
    
    /// <summary>
    /// Returns the first key the job's dictionary enumerates, or -1 when the job is unknown or has
    /// no types.
    /// </summary>
    public int F_GetFirstType(int pJob)
    {
        if (!this.m_talentSkillDic.ContainsKey(pJob))
        {
            return -1;
        }

        Dictionary<int, TalentSkillList> jobDic = this.m_talentSkillDic[pJob];
        if (jobDic != null)
        {
            foreach (int type in jobDic.Keys)
            {
                return type;
            }
        }

        return -1;
    }
    
    /// <summary>
    /// Keys in a dictionary are distinct, so this returns the second key enumerated: with keys {5,
    /// 7} it returns 7, and with only {5} it returns -1.
    /// </summary>
    public int F_GetSecondType(int pJob)
    {
        if (!this.m_talentSkillDic.ContainsKey(pJob))
        {
            return -1;
        }

        Dictionary<int, TalentSkillList> jobDic = this.m_talentSkillDic[pJob];
        int result = -1;
        if (jobDic != null)
        {
            foreach (int type in jobDic.Keys)
            {
                if (result == -1)
                {
                    result = type;
                }
                else
                {
                    if (type != result)
                    {
                        return type;
                    }
                }
            }
        }

        return -1;
    }
    
    /// <summary>
    /// Null when either the job or the type is missing.
    /// </summary>
    public TalentSkillList F_GetTalentList(int pJob, int pType)
    {
        if (this.m_talentSkillDic.ContainsKey(pJob) && this.m_talentSkillDic[pJob].ContainsKey(pType))
        {
            return this.m_talentSkillDic[pJob][pType];
        }

        return null;
    }
    
    private void InitInnateSkill()
    {
        this.m_InnateSkillList = CfgManager.GetInstance().getAllCfgItems<string, CInnateSkill>(CInnateSkill.TableName);
    }
    
    /// <summary>
    /// Falls back to CfgManager when the id is not cached, which also covers the time after unload;
    /// the fallback result is not stored here.
    /// </summary>
    public CBuff F_GetBuffInfoById(int pBuffId)
    {
        if (this.m_BuffInfo.ContainsKey(pBuffId))
        {
            return this.m_BuffInfo[pBuffId];
        }
        return CfgManager.GetInstance().getCfgItemByKey<CBuff>(CBuff.TableName, pBuffId);
    }
    
    /// <summary>
    /// Rows with q_id 0 are skipped; the rest are grouped by q_skillID and kept sorted by
    /// q_pre_combo through insertion.
    /// </summary>
    private void InitSkillCombo()
    {
        CSkillCombo info = null;
        CfgManager.GetInstance().Foreach<CSkillCombo>(CSkillCombo.TableName, delegate(Bean obj)
        {
            info = (CSkillCombo) obj;
            if (info.q_id != 0)
            {
                if (this.m_SkillCombo.ContainsKey(info.q_skillID))
                {
                    bool inserted = false;
                    for (int i = 0; i < this.m_SkillCombo[info.q_skillID].Count; i++)
                    {
                        // A new step goes before the first entry with a strictly greater
                        // q_pre_combo. With [1, 3], a new 2 lands at index 1 giving [1, 2, 3], and
                        // a new 3 is appended after the existing 3, so equal values keep table
                        // order.
                        if (this.m_SkillCombo[info.q_skillID][i].q_pre_combo > info.q_pre_combo)
                        {
                            this.m_SkillCombo[info.q_skillID].Insert(i, info);
                            inserted = true;
                            break;
                        }
                    }

                    if (!inserted)
                    {
                        this.m_SkillCombo[info.q_skillID].Add(info);
                    }
                }
                else
                {
                    List<CSkillCombo> infoList = new List<CSkillCombo>();
                    infoList.Add(info);
                    this.m_SkillCombo.Add(info.q_skillID, infoList);
                }
            }

            return false;
        });
    }
    
    /// <summary>
    /// An unknown skill returns null silently; an index at or past the step count logs an error and
    /// returns null; pNowIndex must be 0 or more.
    /// </summary>
    public CSkillCombo F_GetSkillComboInfo(int pSkillModelId, int pNowIndex)
    {
        if (this.m_SkillCombo.ContainsKey(pSkillModelId))
        {
            if (this.m_SkillCombo[pSkillModelId].Count > pNowIndex)
            {
                return this.m_SkillCombo[pSkillModelId][pNowIndex];
            }
            else
            {
                Debuger.LogError(pSkillModelId + "技能的连招信息超出范围" + pNowIndex);
            }
        }
        return null;
    }
    
    /// <summary>
    /// Returns the cached list itself, or null when the skill has no combo.
    /// </summary>
    public List<CSkillCombo> F_GetSkillAllComboInfos(int pSkillModelId)
    {
        if (this.m_SkillCombo.ContainsKey(pSkillModelId))
        {
            return this.m_SkillCombo[pSkillModelId];
        }

        return null;
    }
    
    /// <summary>
    /// Returns 0 for a skill with no combo steps.
    /// </summary>
    public int F_GetSkillComboNum(int pSkillModelId)
    {
        if (this.m_SkillCombo.ContainsKey(pSkillModelId))
        {
            return this.m_SkillCombo[pSkillModelId].Count;
        }

        return 0;
    }
    
    /// <summary>
    /// Copies field by field into a new instance; string fields share references, and a field not
    /// listed here keeps its default value in the clone.
    /// </summary>
    public CSkillModel CloneSkillModel(CSkillModel model1)
    {
        CSkillModel model2 = new CSkillModel();
        model2.q_skillID_q_grade = model1.q_skillID_q_grade;
        model2.q_skillID = model1.q_skillID;
        model2.q_study_needgrade = model1.q_study_needgrade;
        model2.q_skillName = model1.q_skillName;
        model2.q_desc = model1.q_desc;
        model2.q_tips = model1.q_tips;
        model2.q_pointtype = model1.q_pointtype;
        model2.q_skill_user = model1.q_skill_user;
        model2.q_trigger_type = model1.q_trigger_type;
        model2.q_range_limit = model1.q_range_limit;
        model2.q_target = model1.q_target;
        model2.q_area_shape = model1.q_area_shape;
        model2.q_area_target = model1.q_area_target;
        model2.q_area_length = model1.q_area_length;
        model2.q_area_width = model1.q_area_width;
        model2.q_sector_start = model1.q_sector_start;
        model2.q_sector_radius = model1.q_sector_radius;
        model2.q_circular_radius = model1.q_circular_radius;
        model2.q_target_max = model1.q_target_max;
        model2.q_shortcut = model1.q_shortcut;
        model2.q_default_enable = model1.q_default_enable;
        model2.q_cd = model1.q_cd;
        model2.q_public_cd = model1.q_public_cd;
        model2.q_public_cd_level = model1.q_public_cd_level;
        model2.q_trigger_figth_hurt = model1.q_trigger_figth_hurt;
        model2.q_need_mp = model1.q_need_mp;
        model2.q_skill_attack = model1.q_skill_attack;
        model2.q_attack_addition = model1.q_attack_addition;
        model2.q_passive_buff = model1.q_passive_buff;
        model2.q_attack_id = model1.q_attack_id;
        model2.q_keyframe = model1.q_keyframe;
        model2.q_keyframe_start = model1.q_keyframe_start;
        model2.q_keyframe_end = model1.q_keyframe_end;
        model2.q_delay_time = model1.q_delay_time;
        model2.q_use_effect = model1.q_use_effect;
        model2.q_use_effect_target = model1.q_use_effect_target;
        model2.q_use_effect_start_time = model1.q_use_effect_start_time;
        model2.q_use_effect_time = model1.q_use_effect_time;
        model2.q_trajectory_effect = model1.q_trajectory_effect;
        model2.q_trajectory_speed = model1.q_trajectory_speed;
        model2.q_trajectory_effect_dir = model1.q_trajectory_effect_dir;
        model2.q_trajectory_effect_time = model1.q_trajectory_effect_time;
        model2.q_fly_Penetrate = model1.q_fly_Penetrate;
        model2.q_range_length = model1.q_range_length;
        model2.q_hit_effect = model1.q_hit_effect;
        model2.q_hit_effect_is_world = model1.q_hit_effect_is_world;
        model2.q_hit_effect_target = model1.q_hit_effect_target;
        model2.q_hit_effect_start_time = model1.q_hit_effect_start_time;
        model2.q_hit_effect_time = model1.q_hit_effect_time;
        model2.q_ground_effect = model1.q_ground_effect;
        model2.q_ground_effect_start_time = model1.q_ground_effect_start_time;
        model2.q_ground_effect_time = model1.q_ground_effect_time;
        model2.q_hit_ground_effect = model1.q_hit_ground_effect;
        model2.q_hit_ground_effect_num = model1.q_hit_ground_effect_num;
        model2.q_hit_ground_effect_start_time = model1.q_hit_ground_effect_start_time;
        model2.q_hit_ground_effect_time = model1.q_hit_ground_effect_time;
        model2.q_num_act = model1.q_num_act;
        model2.q_blood_num = model1.q_blood_num;
        model2.q_blood_num_time = model1.q_blood_num_time;
        model2.q_use_sound = model1.q_use_sound;
        model2.q_hit_sound = model1.q_hit_sound;
        model2.q_skill_type = model1.q_skill_type;
        model2.q_skill_key = model1.q_skill_key;
        model2.q_is_combo = model1.q_is_combo;
        model2.q_hurttype = model1.q_hurttype;
        model2.q_job_client = model1.q_job_client;
        model2.q_whirlwind_dead = model1.q_whirlwind_dead;
        model2.q_hit_shadow = model1.q_hit_shadow;
        model2.q_shake_iskill = model1.q_shake_iskill;
        model2.q_shake_common = model1.q_shake_common;
        model2.q_shake_timer = model1.q_shake_timer;
        model2.q_auto_brief_skill_type = model1.q_auto_brief_skill_type;
        model2.q_icon_round = model1.q_icon_round;
        model2.q_is_warning = model1.q_is_warning;
        model2.q_index = model1.q_index;
        model2.q_source = model1.q_source;
        return model2;
    }
    
    /// <summary>
    /// Only a model with q_is_combo == 1 and a matching combo step yields a new object; a null
    /// model, a non-combo skill or a missing step returns the argument itself.
    /// </summary>
    public CSkillModel F_SkillComboSetInfo(CSkillModel pUseSkillInfo, int pComboIndex)
    {
        if (pUseSkillInfo != null && pUseSkillInfo.q_is_combo == 1)
        {
            // The overlay is done on a clone so that the model shared through m_AllSkill is never
            // altered by combo data.
            CSkillModel skillTemp = this.CloneSkillModel(pUseSkillInfo);
            CSkillCombo info = this.F_GetSkillComboInfo(pUseSkillInfo.q_skillID, pComboIndex);
            // Combo values are copied as they are, so a 0 duration in the combo row is not
            // replaced by the 2000 default applied in F_GetSkillInfoById.
            if (info != null)
            {
                skillTemp.q_attack_id = info.q_attack_id;
                skillTemp.q_keyframe = info.q_keyframe;
                skillTemp.q_keyframe_start = info.q_keyframe_start;
                skillTemp.q_keyframe_end = info.q_keyframe_end;
                skillTemp.q_delay_time = info.q_delay_time;
                skillTemp.q_use_effect = info.q_use_effect;
                skillTemp.q_use_effect_target = info.q_use_effect_target;
                skillTemp.q_use_effect_start_time = info.q_use_effect_start_time;
                skillTemp.q_use_effect_time = info.q_use_effect_time;
                skillTemp.q_trajectory_effect = info.q_trajectory_effect;
                skillTemp.q_trajectory_speed = info.q_trajectory_speed;
                skillTemp.q_trajectory_effect_dir = info.q_trajectory_effect_dir;
                skillTemp.q_trajectory_effect_time = info.q_trajectory_effect_time;
                skillTemp.q_fly_Penetrate = info.q_fly_Penetrate;
                skillTemp.q_range_length = info.q_range_length;
                skillTemp.q_hit_effect = info.q_hit_effect;
                skillTemp.q_hit_effect_target = info.q_hit_effect_target;
                skillTemp.q_hit_effect_start_time = info.q_hit_effect_start_time;
                skillTemp.q_hit_effect_time = info.q_hit_effect_time;
                skillTemp.q_ground_effect = info.q_ground_effect;
                skillTemp.q_ground_effect_start_time = info.q_ground_effect_start_time;
                skillTemp.q_ground_effect_time = info.q_ground_effect_time;
                skillTemp.q_hit_ground_effect = info.q_hit_ground_effect;
                skillTemp.q_hit_ground_effect_num = info.q_hit_ground_effect_num;
                skillTemp.q_hit_ground_effect_start_time = info.q_hit_ground_effect_start_time;
                skillTemp.q_hit_ground_effect_time = info.q_hit_ground_effect_time;
                skillTemp.q_use_sound = info.q_use_sound;
                skillTemp.q_hit_sound = info.q_hit_sound;
                skillTemp.q_whirlwind_dead = info.q_whirlwind_dead;
                skillTemp.q_hit_shadow = info.q_hit_shadow;
                skillTemp.q_shake_timer = info.q_shake_timer;
                return skillTemp;
            }
        }
        return pUseSkillInfo;
    }
    
    /// <summary>
    /// Read straight from CfgManager on each call, keyed by job, and not cached here.
    /// </summary>
    public CNewroleDefaultvalue F_GetDefaultSkillInfo(int job)
    {
        return CfgManager.GetInstance().getCfgItemByKey<CNewroleDefaultvalue>(CNewroleDefaultvalue.TableName, job);
    }
    
    /// <summary>
    /// Null when the id is absent.
    /// </summary>
    public CInnateSkill F_GetInnateSkillById(string pId)
    {
        if (this.m_InnateSkillList.ContainsKey(pId))
        {
            return this.m_InnateSkillList[pId];
        }

        return null;
    }
}
