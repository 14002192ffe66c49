/*
 * Shows the player's fight score with a grade marker and lists the strengthening config rows as
 * cells, with unmet goals first and met goals after. Start calls refresh1 for the score band, then
 * refresh2, which sorts rows by q_order and builds them in two passes, skipping rows whose q_level
 * exceeds the player's level. isFinish picks a check by row id, and each check parses q_condition
 * into thresholds and compares them with player state: equipment, runes, diamonds, horse, eudemon,
 * title, or the FightPowerInfo held by the open Winstrong window. Checks that read that window
 * return false when it is not open.
 */
using System.Collections.Generic;
using MU.Manager;
using UnityEngine;
using MU.UI;
using MU.Scence.Battle.EntityView;
using MU.Data.Net;
using MU.Data.Config;
using System;
using MU.Scence.Battle;
using MU.Property;
using Core.Panel;
using MU.Define;
using MU.Base.Ring;
using MU.Base.Eudemon;
using MU.Base.DB;
using MU.Base.Rune;
using MU.Ring;
using MU.Common;

namespace MU.UI
{

    public class Panelstrong : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        private UILabel m_score1;

        [SerializeField]
        private UILabel m_score2;

        /// <summary>
        /// Template cell cloned by refresh2. Each clone is reparented under the template's parent
        /// and filled through its Panelcellstrong component.
        /// </summary>
        [SerializeField]
        private GameObject m_cell;

        /// <summary>
        /// refresh1 activates at most one of these seven grade objects, chosen by score band, and
        /// never deactivates any.
        /// </summary>
        [SerializeField]
        private GameObject A;
        [SerializeField]
        private GameObject B;
        [SerializeField]
        private GameObject C;
        [SerializeField]
        private GameObject D;
        [SerializeField]
        private GameObject S;
        [SerializeField]
        private GameObject SS;
        [SerializeField]
        private GameObject SSS;


        protected override void OnDestroy()
        {
        }

        public Panelstrong()
        {
        }

        protected override void Awake()
        {
            base.Awake();
        }

        private void Start()
        {
            this.refresh1();
            this.refresh2();
        }

        private void OnEnable()
        {
        }

        public void RefreshFightPower(ResFightPowerMessage msg)
        {
        }

        /// <summary>
        /// Parses q_level as a whole integer, so a value that is not a plain integer throws. A
        /// q_level equal to the player's level passes; a higher one fails.
        /// </summary>
        private bool checklevel(CBianqiang config)
        {
            if (int.Parse(config.q_level) > BattleMgr.GetInstance().V_UserModel.V_Level)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Two passes over the same sorted list put unfinished rows above finished ones while
        /// keeping q_order inside each group. index carries across both passes. Example: with
        /// q_order rows 1, 2, 3 where row 2 is finished, rows 1, 3 and 2 land at y 0, -137 and
        /// -274.
        /// </summary>
        private void refresh2()
        {
            List<CBianqiang> configs = DBMgr.GetInstance().V_CStrongConfigDB.getStrong();
            // Ascending q_order.
            configs.Sort((a, b) => a.q_order.CompareTo(b.q_order));
            int index = 0;
            foreach (CBianqiang config in configs)
            {
                if (isFinish(config.q_id))
                {
                    continue;
                }
                if (!checklevel(config))
                {
                    continue;
                }
                GameObject item = UnityEngine.Object.Instantiate(this.m_cell);
                if (item != null)
                {
                    item.name = config.q_id.ToString();
                    item.SetActive(true);
                    item.transform.parent = this.m_cell.transform.parent;
                    item.transform.localPosition = new Vector3(0f, -137 * index, 0f);
                    item.transform.localScale = Vector3.one;
                    item.GetComponent<Panelcellstrong>().check(config);
                }
                index++;
            }
            // Second pass: only finished rows, continuing below the last unfinished one.
            foreach (CBianqiang config in configs)
            {
                if (!isFinish(config.q_id))
                {
                    continue;
                }
                if (!checklevel(config))
                {
                    continue;
                }
                GameObject item = UnityEngine.Object.Instantiate(this.m_cell);
                if (item != null)
                {
                    item.name = config.q_id.ToString();
                    item.SetActive(true);
                    item.transform.parent = this.m_cell.transform.parent;
                    item.transform.localPosition = new Vector3(0f, -137 * index, 0f);
                    item.transform.localScale = Vector3.one;
                    item.GetComponent<Panelcellstrong>().check(config);
                }
                index++;
            }
        }

        /// <summary>
        /// Fetches the row again by id through getStrong and dispatches on that id, so ids 1 to 17
        /// each map to a fixed check. Any other id, or an id with no row, counts as not finished.
        /// refresh2 passes q_id here.
        /// </summary>
        public static bool isFinish(int index)
        {
            CBianqiang config = DBMgr.GetInstance().V_CStrongConfigDB.getStrong(index);
            if (config != null)
            {
                switch (index)
                {
                    case 1: return checkpinjie(config);
                    case 2: return checkpinzhi(config);
                    case 3: return checkxingji(config);
                    case 4: return checkqianghua(config);
                    case 5: return checkxiangqian(config);
                    case 6: return checkfuwen(config);
                    case 7: return checkmopu(config);
                    case 8: return checkzuoqi(config);
                    case 9: return checkshenbing(config);
                    case 10: return checkgem(config);
                    case 11: return checkxilian(config);
                    case 12: return checkpinzhixingji(config);
                    case 13: return checktouxian(config);
                    case 14: return checkzhuanzhi(config);
                    case 15: return checktaozhuang(config);
                    case 16: return checkchibang(config);
                    case 17: return checkjiezhi(config);
                }
            }
            return false;
        }

        /// <summary>
        /// Parses q_condition as ';'-separated ints and compares only the last one with
        /// V_NewTitleId. For "3;5;8" only title 8 counts.
        /// </summary>
        private static bool checktouxian(CBianqiang config)
        {
            string[] conditions = config.q_condition.Split(';');
            List<int> data = new List<int>();
            for (int i = 0; i < conditions.Length; i++)
            {
                data.Add(int.Parse(conditions[i]));
            }
            if (data.Count > 0 && BattleMgr.GetInstance().V_UserModel.V_NewTitleId == data[data.Count - 1])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the last-entry rule of checktouxian, but compares against the FightPowerInfo
        /// conditions string for q_key, parsed as an int. If the window is closed or holds no info
        /// for q_key, the row is not done.
        /// </summary>
        private static bool checkzhuanzhi(CBianqiang config)
        {
            string[] conditions = config.q_condition.Split(';');
            List<int> data = new List<int>();
            for (int i = 0; i < conditions.Length; i++)
            {
                data.Add(int.Parse(conditions[i]));
            }
            Winstrong win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinStrong) as Winstrong;
            if (win)
            {
                FightPowerInfo info = win.getFightPowerInfo(config.q_key);
                if (info != null)
                {
                    int id = int.Parse(info.conditions);
                    if (id == data[data.Count - 1])
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Splitting on both separators flattens "2_4;4_6" into four parts, read two at a time as
        /// (2,4) and (4,6). Only the last pair is compared, and an odd part count throws on
        /// conditions[i + 1]. The info string "a_b" passes when a &gt;= x and b &gt;= y, so "5_6"
        /// passes against (4,6) and "3_9" fails.
        /// </summary>
        private static bool checktaozhuang(CBianqiang config)
        {
            string[] conditions = config.q_condition.Split('_', ';');
            List<Vector2> data = new List<Vector2>();
            for (int i = 0; i < conditions.Length; i += 2)
            {
                data.Add(new Vector2(int.Parse(conditions[i]), int.Parse(conditions[i + 1])));
            }
            Winstrong win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinStrong) as Winstrong;
            if (win)
            {
                FightPowerInfo info = win.getFightPowerInfo(config.q_key);
                if (info != null)
                {
                    string[] nums = info.conditions.Split('_');
                    // An info string with fewer than two '_' parts yields not done rather than an
                    // exception.
                    if (nums == null || nums.Length < 2 || data.Count == 0)
                    {
                        return false;
                    }
                    if (int.Parse(nums[0]) >= data[data.Count - 1].x && int.Parse(nums[1]) >= data[data.Count - 1].y)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Done when the window's info parses to a positive id that equals
        /// Panelcellstrong.getMaxChiBang for this row. An id of zero or less counts as not done.
        /// </summary>
        private static bool checkchibang(CBianqiang config)
        {
            string[] conditions = config.q_condition.Split(';');
            List<int> data = new List<int>();
            for (int i = 0; i < conditions.Length; i++)
            {
                data.Add(int.Parse(conditions[i]));
            }
            Winstrong win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinStrong) as Winstrong;
            if (win)
            {
                FightPowerInfo info = win.getFightPowerInfo(config.q_key);
                if (info != null)
                {
                    int id = int.Parse(info.conditions);
                    if (id > 0)
                    {
                        return id == Panelcellstrong.getMaxChiBang(config);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// q_condition is a single ring id that must resolve to a CRing. The match is exact text
        /// equality with the info string, so "07" and "7" differ.
        /// </summary>
        private static bool checkjiezhi(CBianqiang config)
        {
            Winstrong win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinStrong) as Winstrong;
            if (win)
            {
                FightPowerInfo info = win.getFightPowerInfo(config.q_key);
                if (info != null)
                {
                    CRing cfg = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(int.Parse(config.q_condition));
                    if (cfg != null)
                    {
                        return info.conditions == config.q_condition;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// q_condition holds ';'-separated triples count_quality_star. For each triple, slots with
        /// V_Quality &gt;= quality are collected, and those with V_RareStar &gt;= star are counted.
        /// Example "2_3_1": slots at quality 4/star 2, quality 3/star 0 and quality 2/star 5 give
        /// one match, so the row is not done.
        /// </summary>
        private static bool checkpinzhixingji(CBianqiang config)
        {
            string[] conditions = config.q_condition.Split('_', '_', ';');
            List<Vector3> data = new List<Vector3>();
            for (int i = 0; i < conditions.Length; i += 3)
            {
                data.Add(new Vector3(int.Parse(conditions[i]), int.Parse(conditions[i + 1]), int.Parse(conditions[i + 2])));
            }

            // Both maps are filled from the same equip dictionary, so every slot collected into
            // temp below is also a key of rareStars.
            Dictionary<EM_EquWearType, int> values = new Dictionary<EM_EquWearType, int>();
            Dictionary<EM_EquWearType, CEquipItem> equips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            if (equips.Count > 0)
            {
                foreach (KeyValuePair<EM_EquWearType, CEquipItem> item in equips)
                {
                    values.Add(item.Key, item.Value.V_Quality);
                }
            }

            Dictionary<EM_EquWearType, int> rareStars = new Dictionary<EM_EquWearType, int>();
            if (equips.Count > 0)
            {
                foreach (KeyValuePair<EM_EquWearType, CEquipItem> item in equips)
                {
                    rareStars.Add(item.Key, item.Value.V_RareStar);
                }
            }

            // yes starts true: a triple with count 0 always passes, and an empty equipment set
            // fails any triple with a positive count.
            bool yes = true;
            foreach (var item in data)
            {
                List<EM_EquWearType> temp = new List<EM_EquWearType>();
                foreach (var qualityEntry in values)
                {
                    if (qualityEntry.Value >= item.y)
                    {
                        temp.Add(qualityEntry.Key);
                    }
                }

                int matchCount = 0;
                foreach (var wearType in temp)
                {
                    if (rareStars.ContainsKey(wearType) && rareStars[wearType] >= item.z)
                    {
                        matchCount++;
                    }
                }
                if (matchCount < item.x)
                {
                    yes = false;
                }
            }
            return yes;
        }

        /// <summary>
        /// Sums wash-attribute counts over all equipped items. Every threshold must be met, so the
        /// largest decides: a total of 7 passes "3;5" but fails "5;8".
        /// </summary>
        private static bool checkxilian(CBianqiang config)
        {
            string[] conditions = config.q_condition.Split(';');
            List<int> data = new List<int>();
            for (int i = 0; i < conditions.Length; i++)
            {
                data.Add(int.Parse(conditions[i]));
            }
            int washAttrTotal = 0;
            Dictionary<EM_EquWearType, CEquipItem> equips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            if (equips.Count > 0)
            {
                foreach (KeyValuePair<EM_EquWearType, CEquipItem> item in equips)
                {
                    washAttrTotal += UtilItem.F_GetWashAttrs(item.Value).Count;
                }
            }
            bool yes = true;
            foreach (var item in data)
            {
                if (washAttrTotal < item)
                {
                    yes = false;
                }
            }
            return yes;
        }

        /// <summary>
        /// Each socketed gem's item model id leads to its item config, whose q_value is the gem
        /// stone id. Gem levels summed over all equipment must reach every threshold.
        /// </summary>
        private static bool checkgem(CBianqiang config)
        {
            string[] conditions = config.q_condition.Split(';');
            List<int> data = new List<int>();
            for (int i = 0; i < conditions.Length; i++)
            {
                data.Add(int.Parse(conditions[i]));
            }
            int gemLevelTotal = 0;
            Dictionary<EM_EquWearType, CEquipItem> equips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            if (equips.Count > 0)
            {
                foreach (KeyValuePair<EM_EquWearType, CEquipItem> item in equips)
                {
                    foreach (KeyValuePair<int, GemInfo> gemEntry in item.Value.V_GemInfo)
                    {
                        var info = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(gemEntry.Value.itemModelId, 0);
                        CGem gem = DBMgr.GetInstance().V_GemStoneDB.F_GetGemStoneInfoById(int.Parse(info.q_value));
                        gemLevelTotal += gem.q_level;
                    }
                }
            }
            bool yes = true;
            foreach (var item in data)
            {
                if (gemLevelTotal < item)
                {
                    yes = false;
                }
            }
            return yes;
        }

        /// <summary>
        /// q_condition holds id_quality pairs. For each pair the player owns, that diamond's
        /// v_quality must reach the pair's quality. A pair whose diamond the player lacks does not
        /// fail the row, so with none owned the row counts as done.
        /// </summary>
        private static bool checkshenbing(CBianqiang config)
        {
            string[] conditions = config.q_condition.Split('_', ';');
            List<Vector2> data = new List<Vector2>();
            for (int i = 0; i < conditions.Length; i += 2)
            {
                data.Add(new Vector2(int.Parse(conditions[i]), int.Parse(conditions[i + 1])));
            }
            bool yes = true;
            Dictionary<int, DiamondData> diamonds = RingMgr.GetInstance().v_model.v_diamonds;
            foreach (var item in data)
            {
                if (diamonds.ContainsKey((int)item.x))
                {
                    DiamondData info = diamonds[(int)item.x];
                    if (item.y == 1f)
                    {
                        if (info.v_quality < 1)
                            yes = false;
                    }
                    else if (info.v_quality < item.y)
                    {
                        yes = false;
                    }
                }
            }

            return yes;
        }

        /// <summary>
        /// Each ';'-separated value goes to both F_GetHorseLevel and F_GetHouseMaxLev. The row is
        /// done when, for every value, the player's level reaches the configured maximum. Missing
        /// horse info means not done.
        /// </summary>
        private static bool checkzuoqi(CBianqiang config)
        {
            string[] conditions = config.q_condition.Split(';');
            List<int> data = new List<int>();
            for (int i = 0; i < conditions.Length; i++)
            {
                data.Add(int.Parse(conditions[i]));
            }

            CBaseHorse horseInfo = BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo();
            if (horseInfo == null)
            {
                return false;
            }
            bool yes = true;
            foreach (var item in data)
            {
                int horseLv = horseInfo.F_GetHorseLevel(item);
                int horseCfgMaxLv = DBMgr.GetInstance().V_HouseConfigDB.F_GetHouseMaxLev(item);
                if (horseLv < horseCfgMaxLv)
                {
                    yes = false;
                }
            }
            return yes;
        }

        /// <summary>
        /// Keeps only the second number of each '_' pair. Each must be at or below V_StepLv of the
        /// EudemonView found by the player's V_ID. Without that view or its info, haveNum stays 0
        /// and any positive requirement fails.
        /// </summary>
        private static bool checkmopu(CBianqiang config)
        {
            string[] conditions = config.q_condition.Split('_', ';');
            List<int> data = new List<int>();
            for (int i = 0; i < conditions.Length; i += 2)
            {
                data.Add(int.Parse(conditions[i + 1]));
            }

            int haveNum = 0;
            var eudemon = (EudemonView)BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID);
            if (eudemon != null)
            {
                CUserEudemon data2 = eudemon.F_GetUserEudemonInfo();
                if (data2 != null)
                {
                    haveNum += data2.V_StepLv;
                }
            }


            bool yes = true;
            foreach (var item in data)
            {
                if (haveNum < item)
                {
                    yes = false;
                }
            }
            return yes;
        }

        /// <summary>
        /// Pairs are read as count_quality and stored as (quality, count). Embedded runes are
        /// tallied by config q_quality, ignoring 0 or less. Example "3_2": runes of quality 2, 2, 4
        /// and 1 give three at quality 2 or higher, so the row is done.
        /// </summary>
        private static bool checkfuwen(CBianqiang config)
        {
            string[] conditions = config.q_condition.Split('_', ';');
            List<Vector2> data = new List<Vector2>();
            for (int i = 0; i < conditions.Length; i += 2)
            {
                data.Add(new Vector2(int.Parse(conditions[i + 1]), int.Parse(conditions[i])));
            }

            Dictionary<int, int> dic = new Dictionary<int, int>();
            Dictionary<int, CRuneDataObj> runs = RuneMgr.GetInstance().V_Model.V_EmbedRuns;
            if (runs.Count > 0)
            {
                foreach (KeyValuePair<int, CRuneDataObj> item in runs)
                {
                    var run = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(item.Value.V_ModelID);
                    if (run.q_quality > 0)
                    {
                        if (!dic.ContainsKey(run.q_quality))
                        {
                            dic.Add(run.q_quality, 1);
                        }
                        else
                        {
                            dic[run.q_quality]++;
                        }
                    }
                }
            }

            bool yes = true;
            foreach (var item in data)
            {
                int matchCount = 0;
                foreach (var countEntry in dic)
                {
                    if (countEntry.Key >= item.x)
                    {
                        matchCount += countEntry.Value;
                    }
                }
                if (matchCount < item.y)
                {
                    yes = false;
                }
            }
            return yes;
        }

        /// <summary>
        /// Keeps only the second number of each pair, and V_OpenGrooveNum must reach each one. For
        /// "1_4;2_6" the player needs 6 open grooves.
        /// </summary>
        private static bool checkxiangqian(CBianqiang config)
        {
            string[] conditions = config.q_condition.Split('_', ';');
            List<int> data = new List<int>();
            for (int i = 0; i < conditions.Length; i += 2)
            {
                data.Add(int.Parse(conditions[i + 1]));
            }

            int openGrooveNum = RuneMgr.GetInstance().V_Model.V_OpenGrooveNum;
            bool yes = true;
            foreach (var item in data)
            {
                if (openGrooveNum < item)
                {
                    yes = false;
                }
            }
            return yes;
        }

        /// <summary>
        /// Sums V_StrengLv over equipped items, and the total must reach every threshold. Levels
        /// 10, 12 and 8 total 30, which passes "20;30" and fails "40".
        /// </summary>
        private static bool checkqianghua(CBianqiang config)
        {
            string[] conditions = config.q_condition.Split(';');
            List<int> data = new List<int>();
            for (int i = 0; i < conditions.Length; i++)
            {
                data.Add(int.Parse(conditions[i]));
            }

            int strengLvTotal = 0;
            Dictionary<EM_EquWearType, CEquipItem> equips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            if (equips.Count > 0)
            {
                foreach (KeyValuePair<EM_EquWearType, CEquipItem> item in equips)
                {
                    strengLvTotal += item.Value.V_StrengLv;
                }
            }
            bool yes = true;
            foreach (var item in data)
            {
                if (strengLvTotal < item)
                {
                    yes = false;
                }
            }
            return yes;
        }

        /// <summary>
        /// Triples a_b_c become (star c, count b), and a is not used. Items with V_RareStar above 0
        /// are tallied per star. Each triple needs at least b items at star c or higher: "1_2_3"
        /// needs two items at star 3 or more.
        /// </summary>
        private static bool checkxingji(CBianqiang config)
        {
            string[] conditions = config.q_condition.Split('_', '_', ';');
            List<Vector2> data = new List<Vector2>();
            for (int i = 0; i < conditions.Length; i += 3)
            {
                data.Add(new Vector2(int.Parse(conditions[i + 2]), int.Parse(conditions[i + 1])));
            }

            Dictionary<int, int> dic = new Dictionary<int, int>();
            Dictionary<EM_EquWearType, CEquipItem> equips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            if (equips.Count > 0)
            {
                foreach (KeyValuePair<EM_EquWearType, CEquipItem> item in equips)
                {
                    if (item.Value.V_RareStar > 0)
                    {
                        if (!dic.ContainsKey(item.Value.V_RareStar))
                        {
                            dic.Add(item.Value.V_RareStar, 1);
                        }
                        else
                        {
                            dic[item.Value.V_RareStar]++;
                        }
                    }
                }
            }

            bool yes = true;
            foreach (var item in data)
            {
                int matchCount = 0;
                foreach (var countEntry in dic)
                {
                    if (countEntry.Key >= item.x)
                    {
                        matchCount += countEntry.Value;
                    }
                }
                if (matchCount < item.y)
                {
                    yes = false;
                }
            }
            return yes;
        }

        /// <summary>
        /// Counts the same way as checkxingji but over V_Quality. "1_3_4" needs three items at
        /// quality 4 or higher.
        /// </summary>
        private static bool checkpinzhi(CBianqiang config)
        {
            string[] conditions = config.q_condition.Split('_', '_', ';');
            List<Vector2> data = new List<Vector2>();
            for (int i = 0; i < conditions.Length; i += 3)
            {
                data.Add(new Vector2(int.Parse(conditions[i + 2]), int.Parse(conditions[i + 1])));
            }

            Dictionary<int, int> dic = new Dictionary<int, int>();
            Dictionary<EM_EquWearType, CEquipItem> equips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            if (equips.Count > 0)
            {
                foreach (KeyValuePair<EM_EquWearType, CEquipItem> item in equips)
                {
                    if (item.Value.V_Quality > 0)
                    {
                        if (!dic.ContainsKey(item.Value.V_Quality))
                        {
                            dic.Add(item.Value.V_Quality, 1);
                        }
                        else
                        {
                            dic[item.Value.V_Quality]++;
                        }
                    }
                }
            }

            bool yes = true;
            foreach (var item in data)
            {
                int matchCount = 0;
                foreach (var countEntry in dic)
                {
                    if (countEntry.Key >= item.x)
                    {
                        matchCount += countEntry.Value;
                    }
                }
                if (matchCount < item.y)
                {
                    yes = false;
                }
            }
            return yes;
        }

        /// <summary>
        /// Triples become a map from third part to second part, so two triples sharing a third part
        /// make Dictionary.Add throw. Items are tallied by their config q_quality_lv above 0, and
        /// each key needs its count of items at that level or higher.
        /// </summary>
        private static bool checkpinjie(CBianqiang config)
        {
            string[] conditions = config.q_condition.Split('_', '_', ';');
            Dictionary<int, int> data = new Dictionary<int, int>();
            for (int i = 0; i < conditions.Length; i += 3)
            {
                data.Add(int.Parse(conditions[i + 2]), int.Parse(conditions[i + 1]));
            }

            Dictionary<int, int> dic = new Dictionary<int, int>();
            Dictionary<EM_EquWearType, CEquipItem> equips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            if (equips.Count > 0)
            {
                foreach (KeyValuePair<EM_EquWearType, CEquipItem> item in equips)
                {
                    if (item.Value.V_Cfg.q_quality_lv > 0)
                    {
                        if (!dic.ContainsKey(item.Value.V_Cfg.q_quality_lv))
                        {
                            dic.Add(item.Value.V_Cfg.q_quality_lv, 1);
                        }
                        else
                        {
                            dic[item.Value.V_Cfg.q_quality_lv]++;
                        }
                    }
                }
            }

            bool yes = true;
            foreach (var item in data)
            {
                int matchCount = 0;
                foreach (var countEntry in dic)
                {
                    if (countEntry.Key >= item.Key)
                    {
                        matchCount += countEntry.Value;
                    }
                }
                if (matchCount < item.Value)
                {
                    yes = false;
                }
            }
            return yes;
        }

        /// <summary>
        /// Shows FIGHTSCORE in m_score1 and picks a band from the capacity thresholds. The else-if
        /// order assumes the thresholds ascend from q_score_D to q_score_SS. Example with D=100,
        /// C=200, B=300, A=400, S=500 and SS=600: a score of 50 gives D, 250 gives B, 600 gives SS
        /// and 601 gives SSS. A null config activates nothing.
        /// </summary>
        private void refresh1()
        {
            long score = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.FIGHTSCORE);
            this.m_score1.text = score.ToString();
            CBianqiangCapacity config = DBMgr.GetInstance().V_CStrongConfigDB.F_GetCBianqiangCapacity();
            if (config != null)
            {
                // The top band is tested first and then the D floor, so the middle bands only see
                // scores between them.
                if (score > config.q_score_SS)
                {
                    SSS.SetActive(true);
                }
                else if (score <= config.q_score_D)
                {
                    D.SetActive(true);
                }
                else if (score > config.q_score_D && score <= config.q_score_C)
                {
                    C.SetActive(true);
                }
                else if (score > config.q_score_C && score <= config.q_score_B)
                {
                    B.SetActive(true);
                }
                else if (score > config.q_score_B && score <= config.q_score_A)
                {
                    A.SetActive(true);
                }
                else if (score > config.q_score_A && score <= config.q_score_S)
                {
                    S.SetActive(true);
                }
                else if (score > config.q_score_S && score <= config.q_score_SS)
                {
                    SS.SetActive(true);
                }
            }
        }
    }
}
