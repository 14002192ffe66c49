using System.Collections.Generic;
using MU.Bag;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Skill;

namespace MU.Base.Ring
{
    /// <summary>
    /// One spirit ring of a race (RaceData.v_RingList): its config, whether the player owns it,
    /// its run state (1 chapter, 2 task, 3 activity; -1 none), the skill shown for the player's
    /// job, the potential skills levelled with SP and books, and its cross-server (invade) level.
    /// </summary>
    public class RingData
    {
        public EM_RingRaceType v_RaceType;
        public EM_RingType v_RingType;
        public CRing v_RingConfig;
        public bool v_bGet;
        public int v_iRunState = -1;
        public bool v_bRunStateOpen;

        public string v_SkillName = string.Empty;
        public string v_SkillIcon = string.Empty;
        public string v_SkillExplain = string.Empty;
        public string v_DragonSkillName = string.Empty;
        public string v_DragonSkillIcon = string.Empty;
        public List<RingPotentialData> v_DragonPotentialList = new List<RingPotentialData>();
        public RingInvadeData v_CrossServerRing = new RingInvadeData();

        public void F_Init(EM_RingRaceType eRace, EM_RingType eType, CRing pConfig)
        {
            v_RaceType = eRace;
            v_RingType = eType;
            v_RingConfig = pConfig;
            v_CrossServerRing.V_RingId = pConfig.q_id;
            UpdateRingInfo();
        }

        public void F_SetGet(bool bGet)
        {
            v_bGet = bGet;
        }

        public void F_SetRunState(int iRunState, bool bStateOpen)
        {
            v_iRunState = iRunState;
            v_bRunStateOpen = bStateOpen;
        }

        /// <summary>
        /// Skill columns come in five slots (none, 1, 2, 3, 3_dragon). The slot is the position of
        /// the first "camp_skillId" entry of q_skill whose camp matches the player's job; with no
        /// match the first slot is used. The potential list is rebuilt from the same slot of
        /// q_sp_skill (comma-separated skill model ids) with the player's current levels.
        /// </summary>
        public void UpdateRingInfo()
        {
            if (v_RingConfig == null)
                return;
            int slot = F_GetJobSlot();
            string[] names = { v_RingConfig.q_skill_name, v_RingConfig.q_skill_name1, v_RingConfig.q_skill_name2, v_RingConfig.q_skill_name3, v_RingConfig.q_skill_name3_dragon };
            string[] icons = { v_RingConfig.q_skill_icon, v_RingConfig.q_skill_icon1, v_RingConfig.q_skill_icon2, v_RingConfig.q_skill_icon3, v_RingConfig.q_skill_icon3_dragon };
            string[] descs = { v_RingConfig.q_describe, v_RingConfig.q_describe1, v_RingConfig.q_describ2, v_RingConfig.q_describ3, v_RingConfig.q_describ4 };
            string[] spSkills = { v_RingConfig.q_sp_skill, v_RingConfig.q_sp_skill1, v_RingConfig.q_sp_skill2, v_RingConfig.q_sp_skill3, v_RingConfig.q_sp_skill3_dragon };

            v_SkillName = names[slot] ?? string.Empty;
            v_SkillIcon = icons[slot] ?? string.Empty;
            v_SkillExplain = descs[slot] ?? string.Empty;
            v_DragonSkillName = v_SkillName;
            v_DragonSkillIcon = v_SkillIcon;

            v_DragonPotentialList.Clear();
            string sp = spSkills[slot];
            if (!string.IsNullOrEmpty(sp))
            {
                string[] ids = sp.Split(',');
                for (int i = 0; i < ids.Length; i++)
                {
                    int id;
                    if (int.TryParse(ids[i].Trim(), out id) && id > 0)
                    {
                        RingPotentialData data = new RingPotentialData();
                        data.F_Init(id, F_GetLearnLevel(id));
                        v_DragonPotentialList.Add(data);
                    }
                }
            }
        }

        int F_GetJobSlot()
        {
            string skill = v_RingConfig.q_skill;
            if (string.IsNullOrEmpty(skill) || BattleMgr.GetInstance().V_UserModel == null)
                return 0;
            int job = BattleMgr.GetInstance().V_UserModel.V_Job;
            string[] entries = skill.Split(',');
            for (int i = 0; i < entries.Length && i < 5; i++)
            {
                string[] campAndId = entries[i].Split('_');
                if (UtilJob.F_JudgeCurJobProfession(campAndId[0], job))
                    return i;
            }
            return 0;
        }

        static int F_GetLearnLevel(int iSkillModelId)
        {
            CSkillItem item = SkillMgr.GetInstance().V_SkillModel.F_GetSkillItem(iSkillModelId);
            return item != null ? item.V_Level : 0;
        }

        /// <summary>
        /// The ring's own skill changed level: its potential entries that require that skill see
        /// the new level.
        /// </summary>
        public void F_UpdateRingSkillLevel(int iSkillModelId)
        {
            for (int i = 0; i < v_DragonPotentialList.Count; i++)
            {
                RingPotentialData data = v_DragonPotentialList[i];
                if (data.v_UpNeedSkillId == iSkillModelId)
                    data.v_UpSkillLevel = F_GetLearnLevel(iSkillModelId);
            }
        }

        /// <summary>
        /// A potential skill of this ring was studied: its entry is rebuilt at the learned level.
        /// </summary>
        public void F_UpdateDragonRingSkillLevel(int iSkillModelId)
        {
            for (int i = 0; i < v_DragonPotentialList.Count; i++)
            {
                RingPotentialData data = v_DragonPotentialList[i];
                if (data.v_iSkillModelId == iSkillModelId)
                    data.F_Init(iSkillModelId, F_GetLearnLevel(iSkillModelId));
                else if (data.v_UpNeedSkillId == iSkillModelId)
                    data.v_UpSkillLevel = F_GetLearnLevel(iSkillModelId);
            }
        }

        public bool F_HasDragonPotentialSkill(int iSkillModelId)
        {
            for (int i = 0; i < v_DragonPotentialList.Count; i++)
            {
                if (v_DragonPotentialList[i].v_iSkillModelId == iSkillModelId)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when the ring is owned and one of its potentials can be levelled now.
        /// </summary>
        public bool F_HasLevelUpSkill()
        {
            if (!v_bGet)
                return false;
            for (int i = 0; i < v_DragonPotentialList.Count; i++)
            {
                if (v_DragonPotentialList[i].F_CanLevelUp())
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// One potential (innate) skill of a ring at the player's level, read from the innate skill
    /// rows "modelId_level" (current) and "modelId_level+1" (next): the cost in SP, the player
    /// level and prerequisite skill level needed, the success rate (out of 10000) and the rate
    /// books that may be added to it.
    /// </summary>
    public class RingPotentialData
    {
        public const int MAX_RATE = 10000;

        public int v_iSkillModelId;
        public int v_iLevel;
        public int v_iLevelMax;
        public string v_PotentialName = string.Empty;
        public string v_CurExplain = string.Empty;
        public string v_NextExplain = string.Empty;
        public int v_UpNeedLevel;
        public int v_UpNeedSkillId;
        public string v_UpNeedSkillName = string.Empty;
        public int v_UpNeedSkillLevel;
        public int v_UpSkillLevel;
        public long v_lNeedSp;
        public int v_UpRate;
        public bool v_bMustBook;
        public List<UpRateBook> v_BookList = new List<UpRateBook>();
        public UpRateBook v_SelUpBook;
        public UpRateBook v_RecommendBook;
        public int v_RecommendRate;

        public void F_Init(int iSkillModelId, int iLevel)
        {
            v_iSkillModelId = iSkillModelId;
            v_iLevel = iLevel;
            v_SelUpBook = null;
            v_BookList.Clear();

            CInnateSkill cur = DBMgr.GetInstance().V_SkillConfigDB.F_GetInnateSkillById(iSkillModelId + "_" + iLevel);
            CInnateSkill next = DBMgr.GetInstance().V_SkillConfigDB.F_GetInnateSkillById(iSkillModelId + "_" + (iLevel + 1));
            CInnateSkill any = cur ?? next;
            v_iLevelMax = any != null ? any.q_max_level : iLevel;
            v_PotentialName = any != null ? any.q_name : string.Empty;
            v_CurExplain = cur != null ? cur.q_describe : string.Empty;
            v_NextExplain = next != null ? next.q_describe : string.Empty;

            v_UpNeedLevel = 0;
            v_UpNeedSkillId = 0;
            v_UpNeedSkillLevel = 0;
            v_UpNeedSkillName = string.Empty;
            v_lNeedSp = 0;
            v_UpRate = MAX_RATE;
            v_bMustBook = false;
            if (next != null)
            {
                v_UpNeedLevel = next.q_study_level;
                v_lNeedSp = next.q_consume;
                v_UpRate = next.q_rate;
                v_bMustBook = next.q_must_book != 0;
                F_ParseNeedSkill(next.q_configuration);
                F_ParseBooks(next.q_rate_can);
            }
            F_UpdateRecommend();
        }

        /// <summary>
        /// q_configuration is "skillId_level" (a lone id means level 1); 0 or empty means no
        /// prerequisite.
        /// </summary>
        void F_ParseNeedSkill(string conf)
        {
            if (string.IsNullOrEmpty(conf))
                return;
            string[] parts = conf.Split('_');
            int id;
            if (!int.TryParse(parts[0], out id) || id <= 0)
                return;
            v_UpNeedSkillId = id;
            int lv = 1;
            if (parts.Length > 1)
                int.TryParse(parts[1], out lv);
            v_UpNeedSkillLevel = lv;
            CInnateSkill needCfg = DBMgr.GetInstance().V_SkillConfigDB.F_GetInnateSkillById(id + "_" + lv);
            v_UpNeedSkillName = needCfg != null ? needCfg.q_name : id.ToString();
            CSkillItem item = SkillMgr.GetInstance().V_SkillModel.F_GetSkillItem(id);
            v_UpSkillLevel = item != null ? item.V_Level : 0;
        }

        /// <summary>
        /// q_rate_can lists the books as "itemId_num_rate" entries separated by ';'.
        /// </summary>
        void F_ParseBooks(string books)
        {
            if (string.IsNullOrEmpty(books))
                return;
            string[] entries = books.Split(';');
            for (int i = 0; i < entries.Length; i++)
            {
                string[] parts = entries[i].Split('_');
                int itemId, num, rate;
                if (parts.Length < 3 || !int.TryParse(parts[0], out itemId) || !int.TryParse(parts[1], out num) || !int.TryParse(parts[2], out rate))
                    continue;
                UpRateBook book = new UpRateBook();
                book.F_Init(itemId, num, rate);
                v_BookList.Add(book);
            }
        }

        /// <summary>
        /// The recommended book is the held (enough) book giving the highest rate; its rate is
        /// the base rate plus the book's, at most 10000.
        /// </summary>
        public void F_UpdateRecommend()
        {
            v_RecommendBook = null;
            v_RecommendRate = 0;
            for (int i = 0; i < v_BookList.Count; i++)
            {
                UpRateBook book = v_BookList[i];
                if (!book.V_NumEnough)
                    continue;
                if (v_RecommendBook == null || book.m_Rate > v_RecommendBook.m_Rate)
                    v_RecommendBook = book;
            }
            if (v_RecommendBook != null)
            {
                v_RecommendRate = v_UpRate + v_RecommendBook.m_Rate;
                if (v_RecommendRate > MAX_RATE)
                    v_RecommendRate = MAX_RATE;
            }
        }

        /// <summary>
        /// Same checks as RingDragonPotentialAdd.F_LevelUp: not at max, player level, prerequisite
        /// skill level, SP held.
        /// </summary>
        public bool F_CanLevelUp()
        {
            if (v_iLevel >= v_iLevelMax)
                return false;
            if (BattleMgr.GetInstance().V_UserModel == null || BattleMgr.GetInstance().V_UserModel.V_Level < v_UpNeedLevel)
                return false;
            if (v_UpNeedSkillId != 0 && v_UpSkillLevel < v_UpNeedSkillLevel)
                return false;
            return MU.Ring.RingMgr.GetInstance().v_model.V_HasSp >= v_lNeedSp;
        }
    }

    /// <summary>
    /// Cross-server (invade/defense) level of a ring: level 0 is not active. Configs come from
    /// q_invade_ring by ring id and level; q_item of the next level names the upgrade items as
    /// "itemId_num" entries (',' or ';' separated; a lone id needs one).
    /// </summary>
    public class RingInvadeData
    {
        public int V_RingId;
        public int V_Lv;
        public List<int> V_SkillList = new List<int>();

        public bool V_IsActive
        {
            get { return V_Lv > 0; }
        }

        public CInvadeRing V_Cfg
        {
            get { return DBMgr.GetInstance().V_RingConfigDB.F_GetInvadeRingConfig(V_RingId, V_Lv); }
        }

        public CInvadeRing V_NextCfg
        {
            get { return DBMgr.GetInstance().V_RingConfigDB.F_GetInvadeRingConfig(V_RingId, V_Lv + 1); }
        }

        public int V_MaxLv
        {
            get
            {
                CInvadeRing cfg = V_Cfg ?? V_NextCfg;
                return cfg != null ? DBMgr.GetInstance().V_RingConfigDB.F_GetInvadeRingMaxLv(cfg.q_type) : V_Lv;
            }
        }

        public void F_Set(int level, List<int> skillList, int ringId)
        {
            V_RingId = ringId;
            F_Refresh(level, skillList);
        }

        public void F_Refresh(int level, List<int> skillList)
        {
            V_Lv = level;
            V_SkillList.Clear();
            if (skillList != null)
                V_SkillList.AddRange(skillList);
        }

        /// <summary>
        /// True when a next level exists and the bag holds every item it asks for.
        /// </summary>
        public bool F_IsCanUpGrade()
        {
            CInvadeRing next = V_NextCfg;
            if (next == null)
                return false;
            if (string.IsNullOrEmpty(next.q_item))
                return true;
            string[] entries = next.q_item.Split(new char[] { ',', ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < entries.Length; i++)
            {
                string[] parts = entries[i].Split('_');
                int itemId, num = 1;
                if (!int.TryParse(parts[0], out itemId))
                    continue;
                if (parts.Length > 1)
                    int.TryParse(parts[1], out num);
                if (BagMgr.GetInstance().V_BagModel.F_GetItemCount(itemId) < num)
                    return false;
            }
            return true;
        }
    }
}
