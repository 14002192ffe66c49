/*
 * Holds the client-side state of one equipment-like item (equipment, artifact or totem) and
 * derives its tooltip text, config rows and scores from that state. UpdateAllAttrs fills the
 * fields from either network shape, EquipInfo or ItemInfo. It parses the refine string, rebuilds
 * the attribute, gem, grid and forge collections, and then recomputes the rare star count from the
 * item config. V_AddCfg and V_StrengthCfg cache config rows keyed by the current level and reload
 * when the level changes. Score properties such as V_Score and V_BaseScore are recomputed from
 * DBMgr tables, UtilItem helpers and TotemMgr when read. The suit methods walk the suit table to
 * find the next step-level row for the item's job and kind, and chain those lookups to list or
 * test step levels.
 */
using MU.Data.Config;
using System.Collections.Generic;
using UnityEngine;
using MU.Define;
using MU.Manager;
using System;
using MU.Common;
using MU.Data.Net;
using MU.Scence.Battle;

namespace MU.Property
{
    /// <summary>
    /// 装备物品类
    /// </summary>
    [Serializable]
    public class CEquipItem : CItemBase
    {

        #region 自身属性
        /// <summary>
        /// Level for which m_AddCfg was last loaded. The initial -1 differs from the default
        /// upgrade level 0, so the first V_AddCfg read performs the lookup. m_CfgStrengthLv below
        /// plays the same role for m_StrengthCfg.
        /// </summary>
        private int m_CfgAddLv = -1;
        private int m_CfgStrengthLv = -1;
        //强化等级
        private int m_StrengLv;
        //升级等级
        private int m_AddLv;
        //觉醒新增套装编号
        private int m_newSuitEpicId;
        private int m_newSuitLegenId;
        //绑定状态
        private int m_IsBind;
        //持久度
        private int m_LostTime;
        //强化熟练度
        private int m_StrengthProficientVal;
        //升星熟练度
        private int m_AddProficientVal;

        //升级配置
        private CItemAddAttribute m_AddCfg;
        //强化配置
        private CItemStrength m_StrengthCfg;

        private string m_Parameters;
        private int m_FightPower;
        private int m_AttributeCount;
        private string m_WashLock = string.Empty;
        private int m_baseScore;
        private int m_WashNum;
        private bool m_isWashed;
        private int m_devoured;
        private int m_ForgeID;
        private int m_strengNum;
        private int m_culture;

        //极品属性池
        private Dictionary<int, int> m_GoodAttributes = new Dictionary<int, int>();

        /// <summary>
        /// Per-attribute param value sent with each good attribute, keyed by the same attribute
        /// type as m_GoodAttributes; V_TotalStar sums its values.
        /// </summary>
        private Dictionary<int, int> m_GoodStarAttributes = new Dictionary<int, int>();
        //宝石情况
        private Dictionary<int, GemInfo> m_Gems = new Dictionary<int, GemInfo>();
        /// <summary>
        /// Maps each attribute type listed in the config's q_is_precious string to its third ':'
        /// field, or 1 when that field is absent. UpdateAllAttrs fills it for every listed type,
        /// whether or not the item carries that attribute.
        /// </summary>
        private Dictionary<int, int> m_attrRareDic = new Dictionary<int, int>();

        //开孔数组
        private List<int> m_OpenGrids = new List<int>();
        //铸灵属性数组
        private List<int> m_ForgeSpecialPropertis = new List<int>();
        #endregion



        #region 接口属性
        /// <summary>
        /// 只有装备吞噬的阶数
        /// </summary>
        public int V_devoured
        {
            get { return this.m_devoured; }
            set { m_devoured = value; }
        }
        public int V_strengNum
        {
            get { return m_strengNum; }
            set { m_strengNum = value; }
        }
        public int V_culture
        {
            get { return m_culture; }
            set { m_culture = value; }
        }
        /// <summary>
        /// 新的洗练
        /// </summary>
        public Dictionary<int, int> V_NewRefineProperty = new Dictionary<int, int>();

        /// <summary>
        /// 是否是NEW
        /// </summary>
        public bool V_IsNew;

        /// <summary>
        /// 是否显示珍品标志
        /// </summary>
        public bool V_IsRare;

        /// <summary>
        /// Number of rarity thresholds the item's rare score reached, set in UpdateAllAttrs or by
        /// TotemMgr for totems; F_CanSuitNew and the score properties read it.
        /// </summary>
        private int _rareStar;
        /// <summary>
        /// 几颗星 ，0~？
        /// </summary>
        public int V_RareStar
        {

            set { this._rareStar = value; }
            get { return this._rareStar; }
        }

        /// <summary>
        /// 炼炉提升 等级1 熔炼
        /// </summary>
        public int V_EquPurifyLv1;
        /// <summary>
        /// 炼炉提升 等级2 镶嵌
        /// </summary>
        public int V_EquPurifyLv2;

        /// <summary>
        /// 洗练的最大值  攻击
        /// </summary>
        public int V_RefineMinAttack;

        /// <summary>
        /// 洗练的最小值 射击
        /// </summary>
        public int V_RefineMaxAttack;

        /// <summary>
        /// 洗练的最小值 防御
        /// </summary>
        public int V_RefineDefence;

        /// <summary>
        /// 洗练的最小值  生命
        /// </summary>
        public int V_RefineHP;

        /// <summary>
        /// 洗练的最小值  伤害比例
        /// </summary>
        public int V_RefineHurt;

        /// <summary>
        /// Range per good-attribute type, stored as {0, maxValue} from the network data. The copy
        /// constructor shares these arrays with the source item rather than cloning them.
        /// </summary>
        public Dictionary<int, int[]> V_RangeAttr = new Dictionary<int, int[]>();
        /// <summary>
        /// 减免伤害比例
        /// </summary>
        public int V_RefineReduceHurt;

        /// <summary>
        /// 吸血比例
        /// </summary>
        public int V_RefineVampire;

        /// <summary>
        /// 洗练得分
        /// </summary>
        public int V_RareScore;

        /// <summary>
        /// -1 marks the position as not yet looked up; V_TotemPos fills it lazily from TotemMgr.
        /// </summary>
        private int m_TotemPos = -1;
        public string V_WashLock
        {
            get
            {
                return string.Empty;
            }
        }
        public bool V_IsWashed
        {
            get
            {
                // True once ParseRefineProperty has stored at least one entry, so a null or empty
                // refine string reads as not washed.
                return V_NewRefineProperty.Count > 0;
            }
        }
        public int V_ForgeID
        {
            get { return this.m_ForgeID; }
        }
        public List<int> V_ForgeSpecialProperties
        {
            get { return this.m_ForgeSpecialPropertis; }
        }
        /// <summary>
        /// 解析精炼属性
        /// </summary>
        /// <param name="txt"></param>
        public void ParseRefineProperty(string txt)
        {
            // Clearing first makes every call replace the previous refine data; a null or empty
            // string leaves the dictionary empty.
            V_NewRefineProperty.Clear();
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }
            // The format is key_value pairs separated by ';', so "3_500;7_200" yields {3:500,
            // 7:200}. Empty segments, such as the one after a trailing ';', are skipped. A segment
            // without '_' or with non-numeric parts makes the index or int.Parse throw.
            string[] strs = txt.Split(';');
            if (strs != null)
            {
                for (int i = 0; i < strs.Length; i++)
                {
                    if (!string.IsNullOrEmpty(strs[i]))
                    {
                        int key = int.Parse(strs[i].Split('_')[0]);
                        int value = int.Parse(strs[i].Split('_')[1]);
                        // On a repeated key the first value wins and the duplicate is only logged.
                        if (V_NewRefineProperty.ContainsKey(key))
                        {
                            Debuger.LogError("---------------------------");
                            continue;
                        }

                        V_NewRefineProperty[key] = value;
                    }
                }
            }

        }

        /// <summary>
        /// Forwards to V_BaseScore, so the override uses its server-supplied value or computed
        /// fallback.
        /// </summary>
        public override int F_GetBaseScore()
        {
            return V_BaseScore;
        }

        /// <summary>
        /// 装备类型
        /// </summary>
        public EM_EquWearType V_EquipType
        {
            get
            {
                return (EM_EquWearType)V_Cfg.q_kind;
            }
            set
            {

            }
        }

        /// <summary>
        /// 绑定状态
        /// </summary>
        public int V_IsBind
        {
            get
            {
                return m_IsBind;
            }
            set
            {
                m_IsBind = value;
            }
        }

        /// <summary>
        /// 持久度
        /// </summary>
        public int V_LostTime
        {
            get
            {
                return m_LostTime;
            }
            set
            {
                m_LostTime = value;
            }
        }

        /// <summary>
        /// 强化等级
        /// </summary>
        public int V_StrengLv
        {
            get
            {
                return m_StrengLv;
            }
            set
            {
                m_StrengLv = value;
            }
        }

        /// <summary>
        /// 进阶等级
        /// </summary>
        public int V_AddLv
        {
            get
            {
                return m_AddLv;
            }
            set
            {
                m_AddLv = value;
            }
        }

        public bool V_HasSuitId
        {
            get
            {
                // True when either awakened suit id is set; both ids default to 0.
                return m_newSuitLegenId > 0 || m_newSuitEpicId > 0;
            }
        }
        //取得历史觉醒的最高套装编号
        public int V_CurMaxSuitId
        {
            // The legend id wins whenever it is positive. Otherwise the epic id is returned, which
            // is 0 when no suit was ever set.
            get { return m_newSuitLegenId > 0 ? m_newSuitLegenId : m_newSuitEpicId; }
        }

        public int V_NewSuitEpicId
        {
            get
            {
                return m_newSuitEpicId;
            }
            set
            {
                m_newSuitEpicId = value;
            }
        }
        public int V_NewSuitLegenId
        {
            get
            {
                return m_newSuitLegenId;
            }
            set
            {
                m_newSuitLegenId = value;
            }
        }

        /// <summary>
        /// 套装类型
        /// 1、史诗，2、传说
        /// </summary>
        public int V_NewSuitType
        {
            get
            {
                int type = 0;
                // The two tests reduce to "legend id positive", so any positive legend id gives 2
                // whatever the epic id is. An epic-only item gives 1, and anything else, including
                // no suit, gives 0.
                if ((V_NewSuitLegenId > 0 && V_NewSuitEpicId == 0) || (V_NewSuitLegenId > 0 && V_NewSuitEpicId > 0))
                {
                    type = 2;
                }
                else if (V_NewSuitLegenId == 0 && V_NewSuitEpicId > 0)
                {
                    type = 1;
                }
                return type;
            }
        }
        public Dictionary<int, int> V_RareInfoDic
        {
            get
            {
                // Returns the live dictionary, so callers that modify it change this item's data.
                return m_attrRareDic;
            }
        }
        /// <summary>
        /// 强化熟练度
        /// </summary>
        public int V_StrengthProficientVal
        {
            get
            {
                return m_StrengthProficientVal;
            }
            set
            {
                m_StrengthProficientVal = value;
            }
        }

        /// <summary>
        /// 进阶熟练度
        /// </summary>
        public int V_AddProficientVal
        {
            get
            {
                return m_AddProficientVal;
            }
            set
            {
                m_AddProficientVal = value;
            }
        }

        /// <summary>
        /// 装备宝石信息
        /// </summary>
        public Dictionary<int, GemInfo> V_GemInfo
        {
            get
            {
                // Keyed by gem position. The setter replaces the dictionary reference rather than
                // copying entries.
                return m_Gems;
            }
            set
            {
                m_Gems = value;
            }
        }

        public List<int> V_OpenGrid
        {
            get { return m_OpenGrids; }
            // The setter swaps in the caller's list itself, so later changes to that list show up
            // here.
            set { m_OpenGrids = value; }
        }

        /// <summary>
        /// 升级配置
        /// </summary>
        public CItemAddAttribute V_AddCfg
        {
            get
            {
                // Reloads only when the upgrade level differs from the level last loaded, or when
                // no row is cached. The key is q_add_type and the level joined by '_', so type 12
                // at level 3 gives "12_3". If the lookup returns null, the cache stays null and
                // the next read queries again.
                if (m_CfgAddLv != m_AddLv || m_AddCfg == null)
                {
                    int id = V_Cfg.q_add_type;
                    string key = string.Format("{0}_{1}", id, m_AddLv);
                    m_CfgAddLv = m_AddLv;
                    m_AddCfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemAddConfig(key);
                }
                return m_AddCfg;
            }
            // Assigning here bypasses the level check, but a later read reloads as soon as m_AddLv
            // differs from m_CfgAddLv.
            set { m_AddCfg = value; }
        }

        /// <summary>
        /// 强化配置
        /// </summary>
        public CItemStrength V_StrengthCfg
        {
            get
            {
                // Same caching scheme as V_AddCfg, keyed by q_strength_type and the strengthening
                // level, for example "5_10".
                if (m_CfgStrengthLv != m_StrengLv || m_StrengthCfg == null)
                {
                    int id = V_Cfg.q_strength_type;
                    string key = String.Format("{0}_{1}", id, m_StrengLv);
                    m_CfgStrengthLv = m_StrengLv;
                    m_StrengthCfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemStrengthConfig(key);
                }
                return m_StrengthCfg;
            }
            set { m_StrengthCfg = value; }
        }
        /// <summary>
        /// pBuffInfo 加buff否  pBuffDesc Buff描述
        /// </summary>
        /// <param name="pBuffInfo"></param>
        /// <param name="pBuffDesc"></param>
        /// <returns></returns>
        private string getBuffDesc(string pBuffInfo, string pBuffDesc)
        {
            // Both strings must be non-empty, and a q_buff value of "0" means no buff text.
            // Otherwise each ';'-separated part of the description goes on its own line, so "a;b"
            // becomes "a\nb"; a trailing ';' leaves a trailing newline.
            if (false == string.IsNullOrEmpty(pBuffInfo) && false == string.IsNullOrEmpty(pBuffDesc))
            {
                if ("0" == pBuffInfo)
                {
                    return string.Empty;
                }
                else
                {
                    string[] multiDesc = pBuffDesc.Split(';');
                    bool add = false;
                    string description = string.Empty;
                    for (int i = 0; i < multiDesc.Length; i++)
                    {
                        if (add)
                        {
                            description = description + "\n" + multiDesc[i];
                        }
                        else
                        {
                            description += multiDesc[i];
                            add = true;
                        }
                    }
                    return description;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// 特殊处理进阶宠物的装备属性
        /// </summary>
        /// <param name="pBuffDesc"></param>
        /// <returns></returns>
        private string getBuffDescAdvancedPet(string pBuffDesc)
        {
            // Same line-joining as getBuffDesc but without the buff flag check, so the description
            // shows whenever q_value is non-empty.
            if (false == string.IsNullOrEmpty(pBuffDesc))
            {
                string[] multiDesc = pBuffDesc.Split(';');
                bool add = false;
                string description = string.Empty;
                for (int i = 0; i < multiDesc.Length; i++)
                {
                    if (add)
                    {
                        description = description + "\n" + multiDesc[i];
                    }
                    else
                    {
                        description += multiDesc[i];
                        add = true;
                    }
                }
                return description;
            }
            return string.Empty;
        }

        /// <summary>
        /// 基础装备属性
        /// </summary>
        public string V_EquipBaseAtr
        {
            get
            {
                string equAttr = string.Empty;
                // Equipment gets base attribute text plus buff lines. Artifacts read the
                // strengthening row for their id and level, totems delegate to TotemMgr, and any
                // other item type yields an empty string.
                if (V_IsEquip)
                {
                    equAttr = UtilItem.F_GetItemBase(this);
                    string equBuffInfo = string.Empty;
                    string equBuffDesc = getBuffDesc(V_Cfg.q_buff, V_Cfg.q_value); ;
                    // Third types 5 and 6 replace the getBuffDesc result with the pet variant,
                    // which ignores q_buff.
                    if (V_Cfg.q_third_type == 5
                        || V_Cfg.q_third_type == 6)
                    {
                        equBuffDesc = getBuffDescAdvancedPet(V_Cfg.q_value);
                    }
                    if (false == string.IsNullOrEmpty(equBuffDesc))
                    {
                        if (false == string.IsNullOrEmpty(equBuffInfo))
                        {
                            equBuffInfo = equBuffInfo + "\n" + equBuffDesc;
                        }
                        else
                        {
                            equBuffInfo = equBuffInfo + equBuffDesc;
                        }
                    }
                    // Type 5 gets the localized line appended, with a leading newline even when no
                    // buff text was produced.
                    if (V_Cfg.q_third_type == 5)
                    {
                        equBuffInfo = equBuffInfo + "\n" + Localization.Get("ItemTip_Static_AttrDesc2");
                    }
                    if (false == string.IsNullOrEmpty(equBuffInfo))
                    {
                        // A newline separates base and buff text only when both are non-empty.
                        equAttr += string.IsNullOrEmpty(equAttr) ? equBuffInfo : "\n" + equBuffInfo;
                    }    
                }
                else if (V_ItemType == EM_ItemType.Artifact)
                {
                    CFetishStrength fetishStrength = DBMgr.GetInstance().V_NewArtifactDB.GetFetishStrengthByIdAndLv(V_Cfg.q_id, V_StrengLv);
                    // When there is no row for this id and level, the text stays empty.
                    if (fetishStrength !=null)
                    {
                        equAttr = UtilItem.F_GetCommonAttr(fetishStrength.q_getvalue);
                    }
                }
                else if (V_ItemType == EM_ItemType.Totem)
                {
                    equAttr = TotemMgr.GetInstance().V_Model.F_GetBaseAttrsText(this);
                }
                else
                {
                    equAttr = string.Empty;
                }
                return equAttr;
            }

        }

        /// <summary>
        /// 加成装备属性
        /// </summary>
        public string V_EquipAddAtr
        {
            get
            {
                string addAttr = string.Empty;
                if (V_IsEquip)
                {
                    // addAttr was just set to string.Empty, so the text is built on every read,
                    // whatever the cached upgrade level.
                    if (m_CfgAddLv != m_AddLv || string.IsNullOrEmpty(addAttr))
                    {
                        addAttr = UtilItem.F_GetItemAdd(this);
                    }

                }
                else
                {
                    // Items other than equipment have no add-attribute text; equipment text comes
                    // from UtilItem.F_GetItemAdd on each read.
                    addAttr = string.Empty;
                }
                return addAttr;
            }
        }

        /// <summary>
        /// 下一级强化配置
        /// </summary>
        public CItemStrength V_NextStrengthCfg
        {
            get
            {
                // Not cached. Every read builds the key for level + 1 and queries the config DB,
                // so the result is whatever the lookup returns for that key.
                int id = V_Cfg.q_strength_type;
                string key = String.Format("{0}_{1}", id, m_StrengLv + 1);
                CItemStrength cItemStrength = DBMgr.GetInstance().V_ItemConfigDB.GetItemStrengthConfig(key);

                return cItemStrength;
            }
        }

        /// <summary>
        /// 下一级升级配置
        /// </summary>
        public CItemAddAttribute V_NextAddCfg
        {
            get
            {
                // Same uncached lookup as V_NextStrengthCfg, using q_add_type and upgrade level +
                // 1.
                int id = V_Cfg.q_add_type;
                string key = string.Format("{0}_{1}", id, m_AddLv + 1);
                CItemAddAttribute cItemAdd = DBMgr.GetInstance().V_ItemConfigDB.GetItemAddConfig(key);

                return cItemAdd;
            }
        }
        public bool V_IsMaxStrength
        {
            get
            {
                // Totems compare against q_max_proficiency from the totem equip row, and other
                // items against q_max_strength in the item config. Because the test is >=, a level
                // above the cap also counts as maxed.
                if (V_ItemType == EM_ItemType.Totem)
                {
                    CTotemEquip pData = TotemMgr.GetInstance().V_Model.GetTotemEquipInfo(V_ModelID);
                    return V_StrengLv >= pData.q_max_proficiency;
                }
                return V_StrengLv >= V_Cfg.q_max_strength;
            }
        }

        /// <summary>
        /// 传奇值
        /// </summary>
        public string V_Parameters
        {
            get
            {
                return m_Parameters;
            }
            set
            {
                m_Parameters = value;
            }
        }

        /// <summary>
        /// 战斗力
        /// </summary>
        public int V_FightPower
        {
            get
            {
                return m_FightPower;
            }
            set
            {
                m_FightPower = value;
            }
        }

        /// <summary>
        /// 附加属性条数
        /// </summary>
        public int V_AttributeCount
        {
            get
            {
                return m_AttributeCount;
            }
            set
            {
                m_AttributeCount = value;
            }
        }
        //洗练孔数
        public int V_WashNum
        {
            get
            {
                // Counts the parsed refine entries, so it follows ParseRefineProperty rather than
                // any stored slot count.
                return V_NewRefineProperty.Count;
            }
        }


        /// <summary>
        /// 极品属性
        /// </summary>
        public Dictionary<int, int> V_GoodAttributes
        {
            get
            {
                return m_GoodAttributes;
            }
            set
            {
                m_GoodAttributes = value;
            }
        }

        /// <summary>
        /// 星级属性
        /// </summary>
        public Dictionary<int, int> V_StarAttributePara
        {
            get
            {
                return m_GoodStarAttributes;
            }
            set
            {
                m_GoodStarAttributes = value;
            }
        }

        /// <summary>
        /// Static, so every CEquipItem shares one table built on first access from global config
        /// 359 and kept for the life of the process.
        /// </summary>
        private static Dictionary<int, int> m_GoodAttrsScroeDict = null;
        public Dictionary<int, int> V_GoodAttrsScroeDict
        {
            get
            {
                if (m_GoodAttrsScroeDict == null)
                {
                    m_GoodAttrsScroeDict = new Dictionary<int, int>();
                    string str = DBMgr.GetInstance().V_CGlobalConfigDB.
                        GetGlobalConfig(359).q_string_value;
                    // Entries are key_value pairs separated by ';'. Parts lacking '_' are skipped,
                    // and a repeated key keeps the last value.
                    string[] kvStrs = str.Split(';');
                    foreach (var item in kvStrs)
                    {
                        string[] kv = item.Split('_');
                        if (kv.Length > 1)
                        {
                            m_GoodAttrsScroeDict[int.Parse(kv[0])] = int.Parse(kv[1]);
                        }
                    }
                }
                return m_GoodAttrsScroeDict;
            }
        }

        /// <summary>
        /// 得到羽翼战斗力
        /// </summary>
        /// <returns></returns>
        public int F_GetWingScore()
        {
            // Integer division truncates, so fight power 12345 gives 1234. Non-wing items
            // contribute nothing.
            if (V_EquipType != EM_EquWearType.Wing)
                return 0;
            return V_FightPower / 10;
        }

        /// <summary>
        /// 下一个级别套装
        /// </summary>
        /// <param name="pType"></param>法阵一阶2、史诗一阶1、，
        /// <returns></returns>
        public int F_GetNextSuitNewId(int pType, int suitId = -1, int pSteplv = -1)
        {
            // Returns 0 when the item config is missing, when F_CanSuitNew rejects pType, or when
            // no suit row matches.
            int suitNewId = 0;
            //找装备的id
            CItem equipCfg = V_Cfg;
            if (equipCfg != null)
            {
                //换成德id
                int curEquipLevId = F_GetSuitId((EM_EquipSuitType)pType);
                // Passing suitId overrides the current id, which lets callers chain lookups from
                // an arbitrary row. Passing 0 makes the search start at step level 1.
                if (suitId != -1)
                {
                    curEquipLevId = suitId;
                }
                //装备职业
                string equipProfession = equipCfg.q_job_limit;
                //装备类型
                int equipKind = equipCfg.q_kind;
                //条件判断，星级>=1，专属级别transfer , career_kind 需要找到对应的奖励状态
                bool canIntensifyNewLv = F_CanSuitNew(pType);
                if (!canIntensifyNewLv)
                {
                    return suitNewId;
                }

                Dictionary<int, CSuitNew> m_Dic = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewList();
                IEnumerator<KeyValuePair<int, CSuitNew>> enumerator = m_Dic.GetEnumerator();
                //暂定等级最低为1，表示一定是有等级设定的。
                int stepLv = 1;
                // The next step level is one past the current suit row's q_equip_steplv, so a
                // current row at step 2 searches for step 3. When pSteplv is given, it replaces
                // this value outright.
                if (curEquipLevId > 0)
                {
                    CSuitNew csuit = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(curEquipLevId);
                    if (csuit != null)
                    {
                        stepLv = csuit.q_equip_steplv + 1;
                    }
                }
                if (pSteplv != -1)
                {
                    stepLv = pSteplv;
                }

                while (enumerator.MoveNext())
                {
                    CSuitNew mCsuitNew = enumerator.Current.Value;

                    // Jobs are compared after mapping both strings through UtilJob, so different
                    // job strings for the same profession still match.
                    bool ProfessionMatch = UtilJob.F_GetCurJobProfession(equipProfession) == UtilJob.F_GetCurJobProfession(mCsuitNew.q_job);
                    //根据附魂类型取值匹配，如果ID为-1则表示开始强化阶数，否则是表不同套装进阶阶数。
                    //1、先匹配类型，pType
                    //2、匹配阶数，stepLv 
                    //3、类型：装备类型，这个要匹配相应的表，例如披风就用1的表。
                    //4、职业匹配 ，当然炼体是不区分职业的.
                    if (mCsuitNew.q_type == pType && stepLv == mCsuitNew.q_equip_steplv && ProfessionMatch)
                    {
                        // q_consume is a list of ';'-separated groups of ':'-separated fields.
                        // Only the first field of each group is compared to the item's q_kind, so
                        // an item of kind 2 matches a group starting "2:". The first matching row
                        // in dictionary enumeration order is returned.
                        string[] consumeTexts = mCsuitNew.q_consume.Split(';');
                        if (consumeTexts.Length > 0)
                        {
                            for (int i = 0; i < consumeTexts.Length; i++)
                            {
                                string _equals = consumeTexts[i];

                                //对每个字符分割：格式：1:1:101;2:10:10199
                                string[] _cfg = _equals.Split(':');
                                if (_cfg.Length > 0)
                                {
                                    int mType;
                                    // TryParse lets a malformed group fail to match instead of
                                    // throwing.
                                    bool result = int.TryParse(_cfg[0], out mType);

                                    if (result && mType == equipKind)
                                    {
                                        //找到等级存在套装ID
                                        return mCsuitNew.q_id;
                                    }
                                }
                            }//for

                        }//if
                    }
                }//while

            }//if

            return suitNewId;
        }

        public Dictionary<int, int> F_GetAllSuitNewId()
        {
            // Returns null rather than an empty dictionary when neither type yields a row.
            // Otherwise, key 1 holds the id from F_GetNextSuitNewId(1) and key 2 the id from
            // F_GetNextSuitNewId(2).
            Dictionary<int, int> V_SuitTypeAndId = null;
            int legenAttrId = F_GetNextSuitNewId(1);
            int epicAttrId = F_GetNextSuitNewId(2);
            if (legenAttrId != 0 || epicAttrId != 0)
            {
                V_SuitTypeAndId = new Dictionary<int, int>();
                if (legenAttrId != 0)
                {
                    V_SuitTypeAndId.Add(1, legenAttrId);
                }
                if (epicAttrId != 0)
                {
                    V_SuitTypeAndId.Add(2, epicAttrId);
                }

            }

            return V_SuitTypeAndId;
        }

        /// <summary>
        /// 获取一种套装的所有级别，指定从小到大排列
        /// </summary>
        /// <param name="type">史诗或传说</param>
        /// <returns></returns>
        public List<int> F_GetAllLevelSuitId(EM_EquipSuitType type)
        {
            List<int> V_SuitIdList = null;
            // suitId 0 makes the search begin at step level 1. Each later call passes the found
            // id, so the next lookup targets one step higher. Rows at steps 1, 2 and 3 on an item
            // with q_equip_steplv 2 give a list of the first two ids.
            int id = F_GetNextSuitNewId((int)type, 0);
            while (id > 0)
            {
                CSuitNew cSuitnew = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(id);
                if(cSuitnew!=null)
                {
                    //阶数超出装备最大的可进阶，跳出，不计算
                    if ( cSuitnew.q_equip_steplv > V_Cfg.q_equip_steplv )
                    {
                        break;
                    }

                    // The list is created lazily, so the method returns null when no step exists.
                    if (V_SuitIdList == null)
                    {
                        V_SuitIdList = new List<int>();
                    }
                    V_SuitIdList.Add(id);
                    id = F_GetNextSuitNewId((int)type, id);
                }
            }

            return V_SuitIdList;
        }

        /// <summary>
        /// 是否全类型已经存在过一次，用于策略使用
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool IsSuitExistKind(EM_EquipSuitType type)
        {
            bool suitExist = false;
            // True if the item already holds a suit of this type, or if at least one next-step row
            // is available for it.
            int suitCurrLvId = F_GetSuitId(type);
            if (suitCurrLvId <= 0)
            {
                suitExist = F_GetNextSuitNewId((int)type) > 0;
            }
            else
            {
                suitExist = true;
            }

            return suitExist; ;
        }
        /// <summary>
        /// 是否可以升阶
        /// </summary>
        /// <param name="type">史诗或传说</param>
        /// <returns></returns>
        public bool F_CanSuitNextStepLv(EM_EquipSuitType type)
        {
            bool canNext = false;
            // BaseSuit can advance until it reaches the max step. StrengthSuit needs an epic suit
            // first. With no legend suit yet it can always start; with both, it advances only
            // while legend step + 1 stays within the epic step and the max is not reached. Legend
            // 2 with epic 3 passes (3 <= 3), but legend 3 with epic 3 does not. Any other type
            // returns false.
            if (type == EM_EquipSuitType.BaseSuit)
            {
                canNext = !F_IsSuitMaxStepLv(type);
            }
            else if (type == EM_EquipSuitType.StrengthSuit && V_NewSuitEpicId > 0)
            {
                if (V_NewSuitLegenId > 0)
                {
                    CSuitNew epicSuit = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(V_NewSuitEpicId);
                    CSuitNew legenSuit = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(V_NewSuitLegenId);
                    if (epicSuit != null && legenSuit != null 
                        && legenSuit.q_equip_steplv + 1 <= epicSuit.q_equip_steplv 
                        && !F_IsSuitMaxStepLv(type))
                    {
                        canNext = true;
                    }
                }
                else
                {
                    //史诗套装可根据装备阶数进阶
                    canNext = true;
                }
            }
            return canNext;
        }

        /// <summary>
        /// 是否套装已经达到最大阶了
        /// type 是 EM_EquipSuitType 类型的int
        /// type: 1是史诗套装,2是传说铸魂套装
        /// </summary>
        public bool F_IsSuitMaxStepLv(EM_EquipSuitType type)
        {
            bool pRet = false;

            int pEquipLvId = F_GetSuitId(type);
            // An item without a suit of this type is never at max.
            if (pEquipLvId > 0)
            {
                CSuitNew cSuitnew = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(pEquipLvId);
                if (cSuitnew != null)
                {
                    if (V_Cfg.q_kind == 5
                        || V_Cfg.q_kind == 9
                        || V_Cfg.q_kind == 10)
                    {
                        //限制时装类型和魂兽类型套装最大阶级为1
                        pRet = cSuitnew.q_equip_steplv >= 1;
                    }
                    else
                    {
                        // For other kinds the cap is the item config's q_equip_steplv, the same
                        // value F_GetSuitMaxSteplv returns.
                        pRet = cSuitnew.q_equip_steplv >= V_Cfg.q_equip_steplv;
                    }
                }

            }
            return pRet;
        }
        /// <summary>
        /// 获取套装可以升阶的最高值
        /// </summary>
        /// <returns></returns>
        public int F_GetSuitMaxSteplv()
        {
            if (V_Cfg.q_kind == 5 
                || V_Cfg.q_kind == 9 
                || V_Cfg.q_kind == 10)
            {
                //限制时装类型和魂兽类型套装最大阶级为1
                return 1;
            }
            else
            {
                // Kinds other than 5, 9 and 10 can step up to the item config's q_equip_steplv,
                // matching the cap used in F_IsSuitMaxStepLv.
                return V_Cfg.q_equip_steplv;
            }
        }

        public int F_GetSuitId(EM_EquipSuitType type)
        {
            // BaseSuit maps to the epic id, and every other type maps to the legend id.
            if (type == EM_EquipSuitType.BaseSuit)
            {
                return V_NewSuitEpicId;
            }
            else
            {
                return V_NewSuitLegenId;
            }
        }
        /// <summary>
        /// 获取装备某种类型套装当前的阶数，如果没有则为0
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public int F_GetCurSuitEquipLv(int type)
        {
            // Type 1 reads the epic id and type 2 the legend id. Any other type, an unset id or a
            // missing suit row yields 0.
            int lv = 0;
            int curSuitId = 0;
            if (type == 1)
            {
                if (V_NewSuitEpicId > 0)
                {
                    curSuitId = V_NewSuitEpicId;
                }
            }
            else if (type == 2)
            {
                if (V_NewSuitLegenId > 0)
                {
                    curSuitId = V_NewSuitLegenId;
                }
            }
            if (curSuitId > 0)
            {
                CSuitNew cSuitNew = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(curSuitId);
                if (cSuitNew != null)
                {
                    lv = cSuitNew.q_equip_steplv;
                }
            }

            return lv;

        }
        public bool F_CanSuitNew(int pType)
        {
            bool isCan = false;
            // Both types need equipment quality level 5 or more. Type 1 also needs at least one
            // rare star, and type 2 at least two, so quality 5 with one rare star qualifies for
            // type 1 only. Other types return false.
            int equipStar = UtilItem.F_GetEquipQualityLv(this);
            int equipStrengthen = V_RareStar;
            //1是史诗，2是传说
            if (pType == 1)
            {
                if (equipStar >= 5
                    && equipStrengthen >= 1)
                {
                    isCan = true;
                }
            }
            else if (pType == 2)
            {
                if (equipStar >= 5
                    && equipStrengthen >= 2)
                {
                    isCan = true;
                }
            }

            return isCan;
        }

        /// <summary>
        /// 染色洗练值(羽翼)
        /// </summary>
        public int V_RefineValue
        {
            get
            {
                if (V_EquipType != EM_EquWearType.Wing)
                    return 0;

                // Every ';' segment of q_value must be key_value with numeric parts, or the parse
                // throws.
                Dictionary<int, int> basedic = new Dictionary<int, int>();
                string[] basePropertyStrs = this.V_Cfg.q_value.Split(new char[] { ';' });
                for (int i = 0; i < basePropertyStrs.Length; i++)
                {
                    string[] keyValueStrs = basePropertyStrs[i].Split(new char[] { '_' });
                    int key = int.Parse(keyValueStrs[0]);
                    int value = int.Parse(keyValueStrs[1]);
                    basedic[key] = value;
                }

                //基础值
                int BaseAttack = basedic.ContainsKey(1) ? basedic[1] : 0;
                int BaseShoot = basedic.ContainsKey(26) ? basedic[26] : 0;
                int BaseDefence = basedic.ContainsKey(60) ? basedic[60] : 0;
                int BaseHp = basedic.ContainsKey(57) ? basedic[57] : 0;

                //新值
                float newHp = this.V_RefineHP / 10f + this.V_RefineHurt / 10000f * 7447f * 2f + this.V_RefineReduceHurt / 10000f * 119400 * 2f / 10f + this.V_RefineVampire / 10000f * 290700 * 2f / 10f;
                float baseAll = BaseAttack / 10f + BaseShoot / 10000f * 7447f * 2f + BaseHp / 10000f * 119400 * 2f / 10f + BaseDefence / 10000f * 290700 * 2f / 10f;
                // The tolerance check avoids dividing by zero when the base attributes are all
                // missing.
                if (Mathf.Abs(baseAll) > 1e-05f)
                {
                    return (int)(100 * newHp / baseAll);
                }
                else
                {
                    return 0;
                }

            }
        }

        /// <summary>
        /// 基础战斗力
        /// </summary>
        public int V_BaseScore
        {
            get
            {
                // A positive value from the server data or the setter is returned as is. Otherwise
                // the score is recomputed on every read and not stored.
                if (m_baseScore > 0)
                {
                    return m_baseScore;
                }

                CTotemEquip totemEquip = null;
                bool isTotem = V_ItemType == EM_ItemType.Totem;
                if (isTotem)
                {
                    totemEquip = TotemMgr.GetInstance().V_Model.GetTotemEquipInfo(V_ModelID);
                }
                // Totems take their base score, star scores and remarkable table from the totem
                // equip row when TotemMgr has one; otherwise the item config is used.
                int score = totemEquip != null ? totemEquip.q_basic_score : V_Cfg.q_score;
                if (V_EquipType == EM_EquWearType.Wing)
                    score += F_GetWingScore();
                // The star bonus is the entry for the exact star count; a count with no entry adds
                // nothing.
                if (V_RareStar > 0)
                {
                    Dictionary<int, int> starscore = UtilItem.F_GetStarDict(totemEquip != null ? totemEquip.q_stars_score : V_Cfg.q_stars_score);
                    if (starscore.ContainsKey(V_RareStar))
                    {
                        score += starscore[V_RareStar];
                    }
                }
                List<int> keyList = totemEquip != null ? UtilItem.V_TotemKeyList : UtilItem.V_EKeyList;
                // Only keys present in both the score table and the item's good attributes add
                // score.
                if (keyList.Count > 0)//向后兼容
                {
                    Dictionary<int, int> valuescore = UtilItem.F_GetGreatDict(totemEquip != null ? totemEquip.q_special_score : V_Cfg.q_remarkable_score);
                    for (int i = 0; i < keyList.Count; i++)
                    {
                        int keyscore = keyList[i];
                        if (valuescore.ContainsKey(keyscore) && V_GoodAttributes.ContainsKey(keyscore))
                        {
                            string type = UtilItem.F_GetZhuoyueType(keyscore);
                            //普通属性就配外网值1，2属性就配外网值2
                            //外网公式值=int(战斗力2/10000*int(装备特殊属性)+战斗力1)
                            if (type == "1")
                            {
                                // The score grows by table value times attribute value / 10000,
                                // with at least 1 per matched attribute. The long cast keeps the
                                // product from overflowing int. For example, 3000 and 500 add 150,
                                // while 3000 and 3 add max(0, 1) = 1.
                                score += Mathf.Max((int)(valuescore[keyscore] * (long)V_GoodAttributes[keyList[i]] / 10000), 1);
                            }
                            else
                            {
                                score += Mathf.Max((int)(valuescore[keyscore] * (long)V_GoodAttributes[keyList[i]] / 10000), 1);
                            }
                        }
                    }
                }
                return score;
            }
            set { m_baseScore = value; }
        }
        /// <summary>
        /// 装备战斗力
        /// </summary>
        public int V_Score
        {
            get
            {
                //强化表
                //升级加成表
                //基础表
                //洗炼列表
                //星级表
                //极品属性表
                //宝石
                //套装属性表
                //开启共计
                CTotemEquip totemEquip = null;
                CTotemStrength totemStrength = null;
                bool isTotem = V_ItemType == EM_ItemType.Totem;
                if (isTotem)
                {
                    totemEquip = TotemMgr.GetInstance().V_Model.GetTotemEquipInfo(V_ModelID);
                    totemStrength = TotemMgr.GetInstance().V_Model.GetTotemStrengthInfo(this);
                }
                // Unlike V_BaseScore, this never uses the server-supplied score. It adds the
                // strengthening row's score and, for totems, the totem strengthening score.
                int score = (totemEquip != null ? totemEquip.q_basic_score : V_Cfg.q_score)
                    + (V_StrengthCfg == null ? 0 : V_StrengthCfg.q_score)
                    + (totemStrength != null ? totemStrength.q_score : 0);
                //羽翼战斗力计算
                if (V_EquipType == EM_EquWearType.Wing)
                    score += F_GetWingScore();
                // Each gem's item config q_value is parsed as the gem id, and a non-numeric value
                // throws. Missing item or gem rows add nothing.
                foreach (var item in V_GemInfo.Values)
                {
                    CItem cItem = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(item.itemModelId);
                    if (cItem != null)
                    {
                        CGem gem = DBMgr.GetInstance().V_GemStoneDB.F_GetGemStoneInfoById(int.Parse(cItem.q_value));
                        if (gem != null)
                        {
                            score += gem.q_score;
                        }
                    }
                }

                Dictionary<int, int> mStarAttr = null;
                if (V_NewSuitEpicId > 0 || V_NewSuitLegenId > 0)
                {
                    // Only one suit score counts: the legend suit if set, otherwise the epic one.
                    int suitId = V_NewSuitLegenId > 0 ? V_NewSuitLegenId : V_NewSuitEpicId;
                    CSuitNew cSuitnew = DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(suitId);
                    if (cSuitnew != null)
                    {
                        score += cSuitnew.q_score;
                    }
                }

                if (V_RareStar > 0)
                {
                    mStarAttr = UtilItem.F_GetStarDict(totemEquip != null ? totemEquip.q_stars_score : V_Cfg.q_stars_score);
                    if (mStarAttr.ContainsKey(V_RareStar))
                    {
                        score += mStarAttr[V_RareStar];
                    }
                }

                List<int> keyList = totemEquip != null ? UtilItem.V_TotemKeyList : UtilItem.V_EKeyList;
                // mStarAttr now holds the remarkable score table, and the wash loop below reads
                // from this same table.
                mStarAttr = UtilItem.F_GetGreatDict(totemEquip != null ? totemEquip.q_special_score : V_Cfg.q_remarkable_score);
                if (keyList.Count > 0)//向后兼容
                {
                    for (int i = 0; i < keyList.Count; i++)
                    {
                        int key = keyList[i];
                        if (mStarAttr.ContainsKey(key) && V_GoodAttributes.ContainsKey(key))
                        {
                            string type = UtilItem.F_GetZhuoyueType(key);
                            if (type == "1")
                            {
                                int pscore = Mathf.Max((int)(mStarAttr[key] * (long)V_GoodAttributes[keyList[i]] / 10000), 1);
                                score += pscore;
                            }
                            else
                            {
                                int pscore = Mathf.Max((int)(mStarAttr[key] * (long)V_GoodAttributes[keyList[i]] / 10000), 1);
                                score += pscore;
                            }
                        }
                    }
                }

                // Wash attributes follow the same table value * value / 10000 rule, with at least
                // 1 each, but only for keys the remarkable table contains.
                Dictionary<int, int> WashAttrs = UtilItem.F_GetWashAttrs(this);
                foreach (var pAttr in WashAttrs)
                {
                    if (mStarAttr.ContainsKey(pAttr.Key))
                    {
                        score += Mathf.Max((int)(mStarAttr[pAttr.Key] * (long)pAttr.Value / 10000), 1);
                    }
                }

                List<int> forgeAttrs = UtilItem.F_GetForgeAttrs(this);
                foreach (var cAttr in forgeAttrs)
                {
                    // Each forge attribute adds a share of V_BaseScore in units of 1/10000, at
                    // least 1, so base 2000 with 500 adds 100. V_BaseScore may be recomputed on
                    // each iteration when no positive server score is set.
                    score += Mathf.Max((int)(V_BaseScore * (long)cAttr / 10000), 1);
                }

                return score;
            }
        }

        /// <summary>
        /// 获取洗练战斗力
        /// </summary>
        public int V_WashScore
        {
            get
            {
                int score = 0;
                if (V_NewRefineProperty.Count > 0)
                {
                    // Checks refine slots 1 through 5 configured for the item's kind. Each slot
                    // adds q_maxscore scaled by the stored value / 10000 and truncated, so max
                    // score 200 with value 5000 adds 100. Slots whose attribute is not present add
                    // nothing.
                    for (int i = 0; i < 5; i++)
                    {
                        CRefineAttr cRefine = DBMgr.GetInstance().V_ItemConfigDB.F_GetNewRefineAttrIndex(V_Cfg.q_kind, i + 1);
                        if (cRefine != null && V_NewRefineProperty.ContainsKey(cRefine.q_attr))
                        {
                            score += (int)(cRefine.q_maxscore * (V_NewRefineProperty[cRefine.q_attr] / (double)10000));
                        }
                    }

                }
                return score;
            }
        }
        /// <summary>
        /// 装备位置
        /// </summary>
        public int V_TotemPos
        {
            get
            {
                // If the lookup returns -1, the cache stays unset and the next read asks TotemMgr
                // again.
                if (m_TotemPos == -1)
                {
                    m_TotemPos = TotemMgr.GetInstance().V_Model.GetPosById(V_ModelID);
                }
                return m_TotemPos;
            }
            set
            {
                m_TotemPos = value;
            }
        }
        private int getAttr(int pKey)
        {
            // Missing keys read as 0.
            if (V_GoodAttributes.ContainsKey(pKey))
            {
                return V_GoodAttributes[pKey];
            }
            return 0;
        }

        public int V_TotalStar
        {
            get
            {
                // -1 means no override. In that case the star params are summed on every read,
                // without caching.
                if (m_TotalStar != -1)
                {
                    return m_TotalStar;
                }
                int totalStar = 0;
                foreach (int star in V_StarAttributePara.Values)
                    totalStar += star;
                return totalStar;
            }
        }
        #endregion

        #region 构造函数
        public CEquipItem(long id)
        {
            // Sets only the id; config, attributes and scores stay at their defaults until
            // UpdateAllAttrs runs.
            V_ID = id;
        }

        public CEquipItem(EquipInfo pEquipInfo)
        {
            UpdateAllAttrs(pEquipInfo);
        }

        public CEquipItem(ItemInfo pItemInfo)
        {
            UpdateAllAttrs(pItemInfo);
        }

        public CEquipItem(CEquipItem pItem)
        {
            // Copies the scalar state and rebuilds each collection entry by entry. The
            // dictionaries and lists are new, but GemInfo objects and V_RangeAttr arrays are
            // shared with the source. m_attrRareDic is copied directly instead of being recomputed
            // from config.
            V_ID = pItem.V_ID;
            V_ModelID = pItem.V_ModelID;
            V_StrengLv = pItem.V_StrengLv;
            V_AddLv = pItem.V_AddLv;
            V_IsBind = pItem.V_IsBind;
            V_LostTime = pItem.V_LostTime;
            m_newSuitEpicId = pItem.V_NewSuitEpicId;
            m_newSuitLegenId = pItem.V_NewSuitLegenId;
            V_AddProficientVal = pItem.V_AddProficientVal;
            V_StrengthProficientVal = pItem.V_StrengthProficientVal;
            V_RefineHP = pItem.V_RefineHP;
            V_RefineReduceHurt = pItem.V_RefineReduceHurt;
            V_RefineHurt = pItem.V_RefineHurt;
            V_RefineVampire = pItem.V_RefineVampire;
            V_FightPower = pItem.V_FightPower;
            m_baseScore = pItem.m_baseScore;
            m_WashNum = pItem.m_WashNum;
            m_WashLock = pItem.m_WashLock;
            m_isWashed = pItem.V_IsWashed;
            m_ForgeID = pItem.m_ForgeID;
            V_RareStar = pItem.V_RareStar;
            V_RareStar = pItem.V_RareStar;
            V_EquPurifyLv1 = pItem.V_EquPurifyLv1;
            V_EquPurifyLv2 = pItem.V_EquPurifyLv2;

            V_GoodAttributes.Clear();
            V_StarAttributePara.Clear();
            V_RangeAttr.Clear();
            V_GemInfo.Clear();
            m_attrRareDic.Clear();
            m_devoured = pItem.m_devoured;
            m_strengNum = pItem.m_strengNum;
            foreach (int keyInfo in pItem.V_RareInfoDic.Keys)
            {
                m_attrRareDic[keyInfo] = pItem.V_RareInfoDic[keyInfo];
            }
            foreach (int key in pItem.V_GoodAttributes.Keys)
            {
                V_GoodAttributes[key] = pItem.V_GoodAttributes[key];
            }
            foreach (int key in pItem.V_StarAttributePara.Keys)
            {
                V_StarAttributePara[key] = pItem.V_StarAttributePara[key];
            }
            foreach (int key in pItem.V_RangeAttr.Keys)
            {
                V_RangeAttr[key] = pItem.V_RangeAttr[key];
            }
            foreach (int key in pItem.V_GemInfo.Keys)
            {
                V_GemInfo[key] = pItem.V_GemInfo[key];
            }
            V_NewRefineProperty.Clear();
            foreach (int key in pItem.V_NewRefineProperty.Keys)
            {
                V_NewRefineProperty[key] = pItem.V_NewRefineProperty[key];
            }

            V_OpenGrid.Clear();
            for (int i = 0; i < pItem.V_OpenGrid.Count; i++)
            {
                V_OpenGrid.Add(pItem.V_OpenGrid[i]);
            }

            m_ForgeSpecialPropertis.Clear();
            for (int i = 0; i < pItem.m_ForgeSpecialPropertis.Count; i++)
            {
                this.m_ForgeSpecialPropertis.Add(pItem.m_ForgeSpecialPropertis[i]);
            }
        }

        public CEquipItem(int pModelId)
        {
            V_ModelID = pModelId;
        }

        public CEquipItem(CItem m_Cfg)
        {
            // Attaches the config row directly; no id, model id or network state is set.
            V_Cfg = m_Cfg;
        }
        #endregion

        #region 方法


        #region 公用方法
        public override void UpdateAllAttrs(object pObj)
        {
            // Two network shapes are accepted. Any other object only logs an error and then falls
            // through to the rare-star pass with the previous state.
            if (pObj is EquipInfo)
            {
                EquipInfo pEquip = pObj as EquipInfo;
                V_ID = pEquip.itemId;
                V_ModelID = pEquip.itemModelId;
                V_StrengLv = pEquip.itemLevel;
                V_AddLv = pEquip.addAttributLevel;
                V_IsBind = pEquip.itemBind;
                V_LostTime = pEquip.itemLostTime;
                m_newSuitEpicId = pEquip.newSuitEpicId;
                m_newSuitLegenId = pEquip.newSuitLegenId;
                V_AddProficientVal = pEquip.knackAdd;
                V_StrengthProficientVal = pEquip.knackStrengthen;
                V_RefineHP = pEquip.refineHp;
                V_RefineReduceHurt = pEquip.destiny;
                V_RefineHurt = pEquip.refineAddInjure;
                V_RefineVampire = pEquip.vampirePercent;
                V_FightPower = pEquip.fightPower;
                // m_baseScore takes the attributeCount field here, and V_BaseScore returns it
                // whenever it is positive.
                m_baseScore = pEquip.attributeCount;
                m_WashNum = pEquip.nrefineKong;
                m_WashLock = pEquip.nrefineLock;
                V_EquPurifyLv1 = pEquip.promoteDivine;
                V_EquPurifyLv2 = pEquip.promoteGem;
                m_isWashed = false;
                m_ForgeID = pEquip.soulId;

                V_GoodAttributes.Clear();
                V_StarAttributePara.Clear();
                V_RangeAttr.Clear();
                V_GemInfo.Clear();
                // The refine text is parsed before the attribute loop, so V_IsWashed depends only
                // on the refine string, not on these attributes.
                ParseRefineProperty(pEquip.newRefineInfo);

                for (int i = 0; i < pEquip.itemAttributes.Count; i++)
                {
                    EquipAttribute pAttr = pEquip.itemAttributes[i];
                    // Dictionary.Add throws if the same attribute type appears twice in
                    // itemAttributes. The ItemInfo branch uses the indexer and keeps the last
                    // value instead.
                    V_GoodAttributes.Add(pAttr.attributeType, pAttr.attributeValue);
                    V_StarAttributePara.Add(pAttr.attributeType, pAttr.param);
                    V_RangeAttr.Add(pAttr.attributeType, new int[] { 0, pAttr.maxValue });
                    // m_isWashed becomes true as soon as any attribute type appears in
                    // UtilItem.V_WashTxts.
                    if (m_isWashed == false
                        && UtilItem.V_WashTxts.ContainsKey(pAttr.attributeType))
                    {
                        m_isWashed = true;
                    }
                }

                for (int i = 0; i < pEquip.gems.Count; i++)
                {
                    // Gems are keyed by position, and a repeated position keeps the last gem.
                    V_GemInfo[pEquip.gems[i].position] = pEquip.gems[i];
                }

                V_OpenGrid.Clear();
                for (int i = 0; i < pEquip.openGrids.Count; i++)
                {
                    V_OpenGrid.Add(pEquip.openGrids[i]);
                }

                m_ForgeSpecialPropertis.Clear();
                for (int i = 0; i < pEquip.zhulingSp.Count; i++)
                {
                    this.m_ForgeSpecialPropertis.Add(pEquip.zhulingSp[i]);
                }

            }
            else if (pObj is ItemInfo)
            {
                ItemInfo pItem = pObj as ItemInfo;
                V_ID = pItem.itemId;
                V_ModelID = pItem.itemModelId;
                V_StrengLv = pItem.intensify;
                V_AddLv = pItem.addAttributLevel;
                V_IsBind = pItem.isBind;
                V_LostTime = pItem.lostTime;
                m_newSuitEpicId = pItem.newSuitEpicId;
                m_newSuitLegenId = pItem.newSuitLegenId;
                V_AddProficientVal = pItem.knackAdd;
                V_StrengthProficientVal = pItem.knackStrengthen;
                V_FightPower = pItem.fightPower;
                m_baseScore = pItem.attributeCount;
                V_GoodAttributes.Clear();
                V_StarAttributePara.Clear();
                V_RangeAttr.Clear();
                // This branch also clears m_attrRareDic before the rare pass below refills it.
                m_attrRareDic.Clear();

                V_RefineHP = pItem.refineHp;
                V_RefineReduceHurt = pItem.destiny;
                V_RefineHurt = pItem.refineAddInjure;
                V_RefineVampire = pItem.vampirePercent;
                V_EquPurifyLv1 = pItem.promoteDivine;
                V_EquPurifyLv2 = pItem.promoteGem;
                V_devoured = pItem.devoured;
                V_strengNum = pItem.strengNum;
                V_culture = pItem.culture;
                m_ForgeID = pItem.soulId;

                ParseRefineProperty(pItem.newRefineInfo);
                for (int i = 0; i < pItem.goodAttributes.Count; i++)
                {
                    int type = pItem.goodAttributes[i].type;
                    V_GoodAttributes[type] = pItem.goodAttributes[i].value;
                    V_StarAttributePara[type] = pItem.goodAttributes[i].param;
                    V_RangeAttr[type] = new int[] { 0, pItem.goodAttributes[i].maxValue };
                    if (m_isWashed == false
                        && UtilItem.V_WashTxts.ContainsKey(type))
                    {
                        m_isWashed = true;
                    }
                }

                V_GemInfo.Clear();
                for (int i = 0; i < pItem.gems.Count; i++)
                {
                    // Add throws on a repeated gem position, whereas the EquipInfo branch
                    // overwrites.
                    V_GemInfo.Add(pItem.gems[i].position, pItem.gems[i]);
                }

                V_OpenGrid.Clear();
                for (int i = 0; i < pItem.openGrids.Count; i++)
                {
                    V_OpenGrid.Add(pItem.openGrids[i]);
                }

                m_ForgeSpecialPropertis.Clear();
                for (int i = 0; i < pItem.zhulingSp.Count; i++)
                {
                    this.m_ForgeSpecialPropertis.Add(pItem.zhulingSp[i]);
                }

            }
            else
            {
                Debuger.LogError("This have not Suitable Info");
            }
            // Reset so that items without config or without a precious rule end up not rare.
            // V_RareStar is left unchanged unless q_is_precious is set or the item is a totem.
            V_IsRare = false;

            if (V_Cfg != null)
            {
                //计算珍品
                string txt = V_Cfg.q_is_precious;
                // q_is_precious has the form thresholds_attributes. The part before '_' lists
                // '|'-separated thresholds checked in order. The part after lists '|'-separated
                // type:score or type:score:value entries. A string without '_' throws on txts[1].
                if (!string.IsNullOrEmpty(txt))
                {
                    string[] txts = txt.Split(new char[] { '_' });
                    List<int> harts = new List<int>();
                    string[] starStrs = txts[0].Split(new char[] { '|' });
                    for (int i = 0; i < starStrs.Length; i++)
                    {
                        int val = int.Parse(starStrs[i]);
                        harts.Add(val);
                    }

                    string[] attrList = txts[1].Split(new char[] { '|' });
                    int rare = 0;
                    for (int i = 0; i < attrList.Length; i++)
                    {
                        string[] temp = attrList[i].Split(new char[] { ':' });
                        int type = int.Parse(temp[0]);
                        int score = int.Parse(temp[1]);
                        int value = 1;
                        if (temp.Length > 2)
                        {
                            value = int.Parse(temp[2]);
                        }
                        // Only attributes the item actually carries add their score, but every
                        // listed type is recorded in m_attrRareDic.
                        if (V_GoodAttributes.ContainsKey(type))
                        {
                            rare += score;
                        }
                        m_attrRareDic[type] = value;
                    }

                    int starCnt = 0;
                    this.V_RareScore = rare;
                    // Counts thresholds from the start until the first one the rare score misses.
                    // Thresholds 10|20|40 with carried attributes worth 15 and 10 give a rare
                    // score of 25 and two stars.
                    for (int i = 0; i < harts.Count; i++)
                    {
                        if (rare < harts[i])
                        {
                            break;
                        }
                        starCnt++;
                    }
                    V_IsRare = starCnt > 0;
                    V_RareStar = starCnt;
                }
                // Totems then replace the star count with TotemMgr's result, overriding the
                // precious calculation.
                if (V_ItemType == EM_ItemType.Totem)
                {
                    V_RareStar = TotemMgr.GetInstance().V_Model.F_GetStarCnt(this);
                    V_IsRare = V_RareStar > 0;
                }
            }
        }
        #endregion


        #region 其他
        private CEquipItem _compareEquipItem;

        /// <summary>
        /// Returns the item stored by F_SetCompareEquipItem, or null if none was set; the private
        /// field is read and written only through these two methods.
        /// </summary>
        public CEquipItem F_GetCompareEquipItem()
        {
            return this._compareEquipItem;
        }

        public void F_SetCompareEquipItem(CEquipItem vCompareEquipItem)
        {
            this._compareEquipItem = vCompareEquipItem;
        }

        /// <summary>
        /// 是否已经炼炉过
        /// </summary>
        /// <returns></returns>
        public bool F_HasPurify()
        {
            // Either furnace level above 0 counts as purified.
            return V_EquPurifyLv1 > 0 || V_EquPurifyLv2 > 0;
        }

        /// <summary>
        /// 是否已经炼炉到封顶
        /// </summary>
        /// <returns></returns>
        public bool F_HasPurifyOver()
        {
            if (V_Cfg == null)
            {
                return false;
            }

            if (false == string.IsNullOrEmpty(V_Cfg.q_max_promote))
            {
                // q_max_promote has the form level1_level2, and both purify levels must reach
                // their caps, so "3_2" with levels 3 and 1 returns false. A string with fewer than
                // two parts returns false, and non-numeric parts throw.
                string[] vLimitList = V_Cfg.q_max_promote.Split('_');
                if (vLimitList.Length > 1)
                {
                    int vLevel1 = int.Parse(vLimitList[0]);
                    int vLevel2 = int.Parse(vLimitList[1]);
                    if (V_EquPurifyLv1 >= vLevel1 && V_EquPurifyLv2 >= vLevel2)
                    {
                        return true;
                    }
                }
            }

            return false;

        }
        /// <summary>
        /// 能不能炼炉
        /// </summary>
        /// <returns></returns>
        public bool F_CanPurify()
        {
            if (V_Cfg == null)
            {
                return false;
            }

            // Any non-empty q_max_promote enables purifying; its contents are not checked here.
            if (false == string.IsNullOrEmpty(V_Cfg.q_max_promote))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// -1 leaves V_TotalStar to sum the star params on each read.
        /// </summary>
        private int m_TotalStar = -1;
        #endregion

        #endregion
    }
}
