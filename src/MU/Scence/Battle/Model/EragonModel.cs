/*
 * Keeps the player's dragon data from the server and derives skill lists and red-dot tips from it.
 * Setting V_Info replaces the whole snapshot, runs the upgrade, unlock and dust checks, then
 * rebuilds the unlocked-skill lists. Each skill is split by its config's q_role_type_client: 0
 * goes to the common list, and any other value or a missing config goes to the ZS list. The two
 * UpdateDragonInfo overloads and UpdateEragonDustInfo patch that snapshot in place and also fill
 * the "new unlock" lists. Lists are kept sorted by q_pos, so the max-position getters read the
 * last element.
 */
using MU.Data.Net;
using MU.Manager;
using System;
using System.Collections.Generic;

namespace MU.Scence.Battle.Model
{
    public class EragonModel : Core.MVC.Model
    {
        /// <summary>
        /// Unique skill ids whose config has q_role_type_client 0, gathered from every owned
        /// dragon's skillId and from the level-unlock list.
        /// </summary>
        private List<int> m_allUnlockCommonSkill;
        private List<int> m_allUnlockZSSkill;
        /// <summary>
        /// 新解锁的技能列表,用作技能红点判断
        /// </summary>
        private List<int> m_newUnlockCommonSkill;
        /// <summary>
        /// Counterpart of the new common list for skills that are not role type 0 or have no
        /// config.
        /// </summary>
        private List<int> m_newUnlockZSSkill;
        /// <summary>
        /// The current snapshot. It is null until V_Info is set and again after F_Release, and most
        /// methods read it without a null check.
        /// </summary>
        private ResGetGragonInfoMessage m_Info;
        /// <summary>
        /// 等阶解锁的技能
        /// </summary>
        private List<int> m_levelUnLockSkill = new List<int>();

        public EragonModel()
        {
            m_allUnlockCommonSkill = new List<int>();
            m_allUnlockZSSkill = new List<int>();

            m_newUnlockCommonSkill = new List<int>();
            m_newUnlockZSSkill = new List<int>();
        }

        #region 公有接口

        /// <summary>
        /// 已解锁龙魂技能列表
        /// </summary>
        public List<int> V_AllUnlockCommonSkill
        {
            // Returns the model's own list, not a copy, so a caller's changes persist until the
            // next rebuild or release.
            get { return m_allUnlockCommonSkill; }
        }

        /// <summary>
        /// 已解锁龙魂技能列表
        /// </summary>
        public List<int> V_AllUnlockZSSkill
        {
            get { return m_allUnlockZSSkill; }
        }

        /// <summary>
        /// 新解锁的技能列表,用作技能红点判断
        /// </summary>
        public List<int> V_NewUnlockCommonSkill
        {
            get { return m_newUnlockCommonSkill; }
        }
        /// <summary>
        /// 新解锁的技能列表,用作技能红点判断
        /// </summary>
        public List<int> V_NewUnlockZSSkill
        {
            get { return m_newUnlockZSSkill; }
        }

        /// <summary>
        /// 等阶解锁的技能 
        /// </summary>
        public List<int> V_LevelUnlockSkill
        {
            get { return m_levelUnLockSkill; }
        }

        #endregion

        public ResGetGragonInfoMessage V_Info
        {
            get { return m_Info; }
            set
            {
                m_Info = value;
                // The tip checks run first, against the new snapshot. F_CheckDragonCanUnlock reads
                // m_Info.list, so a null value fails here.
                IsCanDragonUpgrade();
                F_CheckDragonCanUnlock();
                F_CheckDragonDustItems();

                // Clearing drops skills that are no longer present. The new-unlock lists are not
                // cleared, so red-dot state survives a full refresh.
                m_allUnlockCommonSkill.Clear();
                m_allUnlockZSSkill.Clear();
                m_levelUnLockSkill.Clear();
                m_levelUnLockSkill.AddRange(m_Info.unLockSkill);
                for (int i = 0; i < m_Info.list.Count; i++)
                {
                    for (int j = 0; j < m_Info.list[i].skillId.Count; j++)
                    {
                        int skillId = m_Info.list[i].skillId[j];
                        var skillCfg = DBMgr.GetInstance().V_EragonSkillDB.F_GetDragonSkill(skillId);
                        // A skill with no config falls through to the ZS branch instead of being
                        // skipped.
                        if (skillCfg != null && skillCfg.q_role_type_client == 0)
                        {
                            if (!m_allUnlockCommonSkill.Contains(skillId))
                            {
                                m_allUnlockCommonSkill.Add(skillId);
                            }
                        }
                        else
                        {
                            if (!m_allUnlockZSSkill.Contains(skillId))
                            {
                                m_allUnlockZSSkill.Add(skillId);
                            }
                        }
                        

                    }
                }
                // Level-unlocked skills are merged into the same common and ZS lists, and the
                // Contains checks stop a skill that is also on a dragon from being added twice.
                for (int i = 0; i < m_Info.unLockSkill.Count; i++)
                {
                    int skillId = m_Info.unLockSkill[i];
                    var skillCfg = DBMgr.GetInstance().V_EragonSkillDB.F_GetDragonSkill(skillId);
                    if (skillCfg != null && skillCfg.q_role_type_client == 0)
                    {
                        if (!m_allUnlockCommonSkill.Contains(skillId))
                        {
                            m_allUnlockCommonSkill.Add(skillId);
                        }
                    }
                    else
                    {
                        if (!m_allUnlockZSSkill.Contains(skillId))
                        {
                            m_allUnlockZSSkill.Add(skillId);
                        }
                    }
                   
                }
                // After sorting by q_pos, the last element has the highest position, which
                // GetCommonMaxPosSkillId and GetZSMaxPosSkillId rely on.
                SortUnlockSkill(m_allUnlockCommonSkill);
                SortUnlockSkill(m_allUnlockZSSkill);
                SortUnlockSkill(m_levelUnLockSkill);
                // Orders owned dragons by ascending dragonId, and a null entry compares as equal
                // to anything.
                m_Info.list.Sort((a, b) =>
                {
                    if (a != null && b != null)
                    {
                        return a.dragonId.CompareTo(b.dragonId);
                    }
                    return 0;
                });
            }
        }

        /// <summary>
        /// 当前设置龙图腾
        /// </summary>
        /// <returns></returns>
        public PlayerDragonInfo GetMaxDragonIdInfo()
        {
            int dragonId = BattleMgr.GetInstance().V_UserModel.V_DragonId;                
            // 0 means the user model has no dragon set. The snapshot's showDragonId is used and
            // written back, so later calls read the stored id. The result is null if that id is
            // not owned.
            if (dragonId == 0)
            {
                dragonId = m_Info.showDragonId;
                BattleMgr.GetInstance().V_UserModel.F_SetProperty(MU.Define.EM_Property.DRAGONID, m_Info.showDragonId);
            }
            return GetDragonInfo(dragonId);
        }

        /// <summary>
        /// 取单个龙神信息
        /// </summary>
        /// <param name="pDragonId"></param>
        /// <returns></returns>
        public PlayerDragonInfo GetDragonInfo(int pDragonId)
        {
            // Linear scan that returns the first entry with a matching id, or null.
            for (int i = 0; i < m_Info.list.Count; ++i)
            {
                if (m_Info.list[i].dragonId == pDragonId)
                {
                    return m_Info.list[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 获取单个龙神已解锁技能列表
        /// </summary>
        /// <param name="pDragonId"></param>
        /// <returns></returns>
        public List<int> GetDragonUnLockSkill(int pDragonId)
        {
            var info = GetDragonInfo(pDragonId);
            if (info != null)
            {
                // Returns the dragon's own skillId list, so it reflects later in-place updates.
                return info.skillId;
            }
            return null;
        }

        /// <summary>
        /// 更新一个龙的信息
        /// </summary>
        /// <param name="pInfo"></param>
        public void UpdateDragonInfo(ResDragonChangeMessage pInfo)
        {
            // With no snapshot, only the skill lists below are updated.
            if (m_Info != null)
            {
                m_Info.dragonGradeExp = pInfo.dragonGradeExp;
                var dragonInfo = GetDragonInfo(pInfo.playerDragonInfo.dragonId);
                if (dragonInfo != null)
                {
                    // The existing entry is changed in place, so references already returned by
                    // GetDragonInfo see the new grade and skills.
                    dragonInfo.dragonId = pInfo.playerDragonInfo.dragonId;
                    dragonInfo.grade = pInfo.playerDragonInfo.grade;
                    dragonInfo.skillId.Clear();
                    dragonInfo.skillId.AddRange(pInfo.playerDragonInfo.skillId);
                }
                else
                {
                    // An unseen dragon is appended without re-sorting, so ordering by dragonId
                    // holds only as of the last V_Info set.
                    m_Info.list.Add(pInfo.playerDragonInfo);
                }

                IsCanDragonUpgrade();
                F_CheckDragonCanUnlock();
            }

            // Every skill of the changed dragon is marked both unlocked and new, and the Contains
            // checks keep each list free of duplicates.
            for (int i = 0; i < pInfo.playerDragonInfo.skillId.Count; i++)
            {
                int skillId = pInfo.playerDragonInfo.skillId[i];
                var skillCfg = DBMgr.GetInstance().V_EragonSkillDB.F_GetDragonSkill(skillId);
                if (skillCfg != null && skillCfg.q_role_type_client == 0)
                {
                    if (!m_allUnlockCommonSkill.Contains(skillId))
                    {
                        m_allUnlockCommonSkill.Add(skillId);
                    }
                    if (!m_newUnlockCommonSkill.Contains(skillId))
                    {
                        m_newUnlockCommonSkill.Add(skillId);
                    }
                }
                else
                {
                    if (!m_allUnlockZSSkill.Contains(skillId))
                    {
                        m_allUnlockZSSkill.Add(skillId);
                    }
                    if (!m_newUnlockZSSkill.Contains(skillId))
                    {
                        m_newUnlockZSSkill.Add(skillId);
                    }
                }

            }
            // Here the level-unlock ids extend only the level list, not the common or ZS lists.
            for (int i = 0; i < pInfo.unLockSkill.Count; i++)
            {
                if (!m_levelUnLockSkill.Contains(pInfo.unLockSkill[i]))
                {
                    m_levelUnLockSkill.Add(pInfo.unLockSkill[i]);
                }
            }

            SortUnlockSkill(m_allUnlockCommonSkill);
            SortUnlockSkill(m_allUnlockZSSkill);
            SortUnlockSkill(m_newUnlockCommonSkill);
            SortUnlockSkill(m_newUnlockZSSkill);
            SortUnlockSkill(m_levelUnLockSkill);
        }

        /// <summary>
        /// 碎片更新
        /// </summary>
        /// <param name="pInfo"></param>
        public void UpdateEragonDustInfo(ResDivMessage pInfo)
        {
            // Requires V_Info to have been set.
            m_Info.dragonGradeExp = pInfo.dragonGradeExp;
            m_Info.dragonExp = pInfo.dragonExp;
            IsCanDragonUpgrade();
            // IsCanDragonDust and F_CheckDragonDustItems drive the same Dot_EragonUpgrade2 tip
            // with different tests, so the last call decides its state.
            IsCanDragonDust();
        }

        /// <summary>
        /// 分解龙魂按钮tip
        /// </summary>
        public void IsCanDragonDust()
        {
            List<MU.Data.Config.CItem> list = Manager.DBMgr.GetInstance().V_ItemConfigDB.V_EragonList;
            bool canDust = false;
            int iCount;
            // Stops at the first item in the dragon item list that the bag holds at least one of.
            for (int i = 0; i < list.Count; i++)
            {
                iCount = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetItemCount(list[i].q_id);
                if (iCount > 0)
                {
                    canDust = true;
                    break;
                }
            }
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(Define.EM_FunctionType.Dot_EragonUpgrade2, canDust);
        }

        /// <summary>
        /// 更新龙魂碎片红点
        /// </summary>
        public bool F_CheckDragonDustItems()
        {
            // Any bag entry of item type 95 turns the tip on, and the method returns the same
            // flag.
            int iCount = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetAllPackItemByType(95).Count;
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(Define.EM_FunctionType.Dot_EragonUpgrade2, iCount > 0);
            return iCount > 0;
        }

        /// <summary>
        /// 检测龙魂是否能升阶
        /// </summary>
        public void IsCanDragonUpgrade()
        {
            // A dragon can upgrade when its grade is below the max step, the next grade's config
            // exists, and that config's q_dragon_core is at most the shared dragonGradeExp. For
            // example, at grade 2 of 5 with a grade-3 cost of 100 and an exp of 120, the result is
            // true.
            bool canUpgrade = false;
            // With no snapshot, neither the tip nor the global value is touched.
            if (m_Info != null)
            {
                for (int i = 0; i < m_Info.list.Count; i++)
                {
                    var elem = m_Info.list[i];
                    int gradeSize = Manager.DBMgr.GetInstance().V_EragonGradeDB.F_GetMaxStep(elem.dragonId);
                    var nextDragonGradeCfg = Manager.DBMgr.GetInstance().V_EragonGradeDB.F_GetDragonGrade(elem.dragonId, elem.grade + 1);
                    if (elem.grade < gradeSize && nextDragonGradeCfg != null && nextDragonGradeCfg.q_dragon_core <= m_Info.dragonGradeExp)
                    {
                        canUpgrade = true;
                        break;
                    }
                }
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(Define.EM_FunctionType.Dot_EragonUpgrade1, canUpgrade);
                // Stored through bool.ToString(), so the value is "True" or "False".
                Manager.DBMgr.GetInstance().F_SetGlobalVal(Define.EM_GlobalDataType.UpgradeDragon, canUpgrade.ToString());
            }
        }

        /// <summary>
        /// 检测可解锁的龙魂
        /// </summary>
        /// <returns>返回可解锁列表</returns>
        public List<int> F_CheckDragonCanUnlock()
        {
            List<int> canUnLock = new List<int>();
            // With no owned dragons, the method returns early without updating the tip or the
            // global value.
            if (m_Info.list.Count <= 0)
            {
                return canUnLock;
            }

            List<Data.Config.CDragonGrade> grades = Manager.DBMgr.GetInstance().V_EragonGradeDB.F_GetDragonList();
            for (int i = 0; i < grades.Count; i++)
            {
                string condition = grades[i].q_dragon_unlock;
                string needItem = grades[i].q_need_item;
                // Skips rows that have no condition or item cost, and dragons already owned, which
                // are checked through EragonMgr's model.
                if (string.IsNullOrEmpty(condition) || string.IsNullOrEmpty(needItem) || EragonMgr.GetInstance().V_Model.GetDragonInfo(grades[i].q_dragon_id) != null)
                {
                    continue;
                }

                // The condition reads as "dragonId_grade". For example, "1_3" requires owned
                // dragon 1 at grade 3 or higher.
                string[] arr = condition.Split('_');
                int dragonId = int.Parse(arr[0]);
                int dragonGrade = int.Parse(arr[1]);
                PlayerDragonInfo dragonInfo = GetDragonInfo(dragonId);
                if (dragonInfo == null || dragonInfo.grade < dragonGrade)
                {
                    continue;
                }

                // The cost reads as "id_count;id_count". needItemNum counts down once for each
                // pair the bag satisfies and reaches 0 only when every pair is met. For example,
                // "2001_5;2002_1" with 5 and 0 in the bag leaves 1, so the dragon is not listed.
                string[] arrItems = needItem.Split(';');
                int needItemNum = arrItems.Length;
                for (int j = 0; j < arrItems.Length; j++)
                {
                    arr = arrItems[j].Split('_');
                    int needItemId = int.Parse(arr[0]);
                    int needItemCount = int.Parse(arr[1]);
                    if (needItemCount <= MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetItemCount(needItemId))
                    {
                        needItemNum--;
                    }
                }
                if (needItemNum == 0)
                {
                    canUnLock.Add(grades[i].q_dragon_id);
                }
            }

            // Stored as lowercase "true" or "false".
            Manager.DBMgr.GetInstance().F_SetGlobalVal(Define.EM_GlobalDataType.UnlockDragon, canUnLock.Count == 0 ? "false" : "true");
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(Define.EM_FunctionType.Dot_EragonUnlock, canUnLock.Count > 0);
            return canUnLock;
        }

        /// <summary>
        /// 取所有龙的解锁道具id
        /// </summary>
        /// <returns></returns>
        public string F_GetUnlockDragonItemID()
        {
            // Each row adds ";" plus its q_need_item, so the result starts with ";". For example,
            // rows "101_1" and "102_2" give ";101_1;102_2", and a row with an empty cost adds an
            // empty segment.
            string items = string.Empty;

            List<Data.Config.CDragonGrade> grades = Manager.DBMgr.GetInstance().V_EragonGradeDB.F_GetDragonList();
            for (int i = 0; i < grades.Count; i++)
            {
                if (grades[i] != null)
                {
                    items = items + ";" + grades[i].q_need_item;
                }
            }
            return items;
        }

        /// <summary>
        /// 更新龙信息
        /// </summary>
        /// <param name="pInfo"></param>
        public void UpdateDragonInfo(ResDragonUpLevelMessage pInfo)
        {
            // Requires V_Info to have been set. Unlike the other overload, this does not re-run
            // the tip checks.
            m_Info.level = pInfo.level;
            m_Info.dragonExp = pInfo.dragonExp;

            // Each skill goes into its common or ZS list, the matching new list and the level
            // list, and each add is guarded against duplicates.
            for (int i = 0; i < pInfo.unLockSkill.Count; i++)
            {
                int skillId = pInfo.unLockSkill[i];
                var skillCfg = DBMgr.GetInstance().V_EragonSkillDB.F_GetDragonSkill(skillId);
                if (skillCfg != null && skillCfg.q_role_type_client == 0)
                {
                    if (!m_allUnlockCommonSkill.Contains(skillId))
                    {
                        m_allUnlockCommonSkill.Add(skillId);
                    }
                    if (!m_newUnlockCommonSkill.Contains(skillId))
                    {
                        m_newUnlockCommonSkill.Add(skillId);
                    }
                }
                else
                {
                    if (!m_allUnlockZSSkill.Contains(skillId))
                    {
                        m_allUnlockZSSkill.Add(skillId);
                    }
                    if (!m_newUnlockZSSkill.Contains(skillId))
                    {
                        m_newUnlockZSSkill.Add(skillId);
                    }
                }
               
                if (!m_levelUnLockSkill.Contains(pInfo.unLockSkill[i]))
                {
                    m_levelUnLockSkill.Add(pInfo.unLockSkill[i]);
                }
            }

            SortUnlockSkill(m_allUnlockCommonSkill);
            SortUnlockSkill(m_allUnlockZSSkill);
            SortUnlockSkill(m_newUnlockCommonSkill);
            SortUnlockSkill(m_newUnlockZSSkill);
            SortUnlockSkill(m_levelUnLockSkill);
        }

        /// <summary>
        /// 排序 UI上方使用
        /// </summary>
        /// <param name="list"></param>
        public void SortUnlockSkill(List<int> list)
        {
            // Sorts by ascending q_pos. Ids with a missing config compare as equal, and List.Sort
            // is not stable, so their order is not guaranteed.
            list.Sort((skillId1, skillId2) =>
            {
                var elem1 = Manager.DBMgr.GetInstance().V_EragonSkillDB.F_GetDragonSkill(skillId1);
                var elem2 = Manager.DBMgr.GetInstance().V_EragonSkillDB.F_GetDragonSkill(skillId2);
                if (elem1 != null && elem2 != null)
                {
                    return elem1.q_pos.CompareTo(elem2.q_pos);
                }
                return 0;
            });
        }

        /// <summary>
        /// 优先取新解锁中位置大的,其次取已解锁中位置大的
        /// </summary>
        public int GetCommonMaxPosSkillId()
        {
            // Because the lists are sorted ascending by q_pos, the last new skill is the
            // highest-positioned one. The full list is used only when nothing new remains.
            if (m_newUnlockCommonSkill.Count > 0)
            {
                return m_newUnlockCommonSkill[m_newUnlockCommonSkill.Count - 1];
            }
            if (m_allUnlockCommonSkill.Count > 0)
            {
                return m_allUnlockCommonSkill[m_allUnlockCommonSkill.Count - 1];
            }
            return 0;//0号技能默认解锁
        }

        /// <summary>
        /// 优先取新解锁中位置大的,其次取已解锁中位置大的
        /// </summary>
        public int GetZSMaxPosSkillId()
        {
            // Same lookup as the common version, over the ZS lists.
            if (m_newUnlockZSSkill.Count > 0)
            {
                return m_newUnlockZSSkill[m_newUnlockZSSkill.Count - 1];
            }
            if (m_allUnlockZSSkill.Count > 0)
            {
                return m_allUnlockZSSkill[m_allUnlockZSSkill.Count - 1];
            }
            return 0;//0号技能默认解锁
        }

        /// <summary>
        /// Lists are cleared rather than replaced, so references held by callers become empty.
        /// V_Info must be set again before the snapshot-reading methods are used.
        /// </summary>
        public void F_Release()
        {
            m_Info = null;
            m_allUnlockCommonSkill.Clear();
            m_allUnlockZSSkill.Clear();
            m_newUnlockZSSkill.Clear();
            m_newUnlockCommonSkill.Clear();
            m_levelUnLockSkill.Clear();
        }
    }
}
