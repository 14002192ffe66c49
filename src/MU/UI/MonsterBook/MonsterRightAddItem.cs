/*
 * Fills one stats row of the monster book panel, made of a header label and three property labels,
 * in one of three ways. The equip and collect variants read the current user from the battle
 * manager and look up book configs. They parse underscore- and semicolon-separated attribute
 * strings into health, defense and attack totals, write them to the labels and add the same totals
 * to the caller's ref counters. The special variant shows only the book level bonus on the middle
 * label. The collect variant uses the instance dictionary of owned normal books, which it clears
 * and refills on each call.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using Core.Asset;

namespace MU.UI.MonsterBook
{
    public class MonsterRightAddItem : BaseMonoBehaviour
    {

        [SerializeField]
        UILabel m_lblNameAndValue;
        [SerializeField]    //feild 1
        UILabel m_lblProperty1;
        [SerializeField]  //feild 2
        UILabel m_lblProperty2;
        [SerializeField]   //feild 3
        UILabel m_lblProperty3;

        /// <summary>
        /// Rebuilt from the three serialized labels at the start of the equip and collect methods;
        /// the collect method writes its results through it by index 0 to 2, in the order health,
        /// defense, attack.
        /// </summary>
        List<UILabel> labelList = new List<UILabel>();
        void OnEnable()
        {
        }
        /// <summary>
        /// 装备书属性
        /// </summary>
        /// <param name="equipHealth"></param>
        /// <param name="equipDefense"></param>
        /// <param name="equipAttack"></param>
        public void F_InitAddInfoForEquip(ref int equipHealth, ref int equipDefense, ref int equipAttack)
        {
            // Health, defense and attack come from the four equipped slots. Slots 0, 1 and 2 each
            // give one value from a single-entry attribute string, and slot 3 gives all three at
            // once. The list must hold at least four entries. Totals are added to the ref
            // arguments rather than assigned, so a caller can sum several rows into the same
            // counters.
            labelList = new List<UILabel>() { m_lblProperty1, m_lblProperty2, m_lblProperty3 };
            MU.Entity.User me = BattleMgr.GetInstance().V_UserModel;
            int equippedCount = 0;
            // Counts slots holding a positive id; zero or a negative id counts as an empty slot.
            for (int i = 0; i < me.V_EquipMonsterBookIdList.Count; i++)
            {
                if (me.V_EquipMonsterBookIdList[i] > 0)
                {
                    equippedCount++;
                }
            }
            // The count is shown plainly only when all four slots are filled; otherwise it is
            // wrapped in color markup, so 3 equipped shows a colored 3 followed by /4.
            m_lblNameAndValue.text = Localization.Get("monsterbook_name_equip_add") + ((equippedCount == 4) ? (string.Empty + (equippedCount)) : "[ff0000]" + equippedCount + "[-]") + "/4";            
            int health = 0;
            int defence = 0;
            int attack = 0;
            // Slot 0 supplies health. GetIntAttrValue reduces a one-entry string such as 1_120 to
            // 120, and an empty q_attr leaves the value at 0.
            CBooksBase config = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfig(me.V_EquipMonsterBookIdList[0]);
            if (!string.IsNullOrEmpty(config.q_attr))
            {   
               health = int.Parse(GetIntAttrValue(config.q_attr));
            }
            // Slots 1 and 2 are read the same way, for defense and attack in turn.
            config = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfig(me.V_EquipMonsterBookIdList[1]);
            if (!string.IsNullOrEmpty(config.q_attr))
            {
                defence = int.Parse(GetIntAttrValue(config.q_attr));
            }
            config = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfig(me.V_EquipMonsterBookIdList[2]);
            if (!string.IsNullOrEmpty(config.q_attr))
            {
                attack = int.Parse(GetIntAttrValue(config.q_attr));
            }
            config = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfig(me.V_EquipMonsterBookIdList[3]);
            // Slot 3 carries several entries. For q_attr 1_100;2_50;3_30, GetIntAttrValue returns
            // _100_50_30, which splits into an empty string then 100, 50 and 30, so indexes 1 to 3
            // hold health, defense and attack. A single-entry or empty string splits to one
            // element and adds nothing.
            string[] str = GetIntAttrValue(config.q_attr).Split('_');
            if (str.Length > 1)
            {
                health += int.Parse(str[1]);
                defence += int.Parse(str[2]);
                attack += int.Parse(str[3]);
            }
            // Added to, not assigned, so the caller's running totals keep the values of earlier
            // rows.
            equipHealth += health;
            equipDefense += defence;
            equipAttack += attack;

            // The labels show only this row's values, not the accumulated ref totals.
            m_lblProperty1.text = Localization.Get("script_MonsterRightAddItem_desc0") + health;
            m_lblProperty2.text = Localization.Get("script_MonsterRightAddItem_desc1") + defence;
            m_lblProperty3.text = Localization.Get("script_MonsterRightAddItem_desc2") + attack;
        }
        /// <summary>
        /// 收集属性
        /// </summary>
        /// <param name="equipHealth"></param>
        /// <param name="equipDefense"></param>
        /// <param name="equipAttack"></param>
        public void F_InitAddInfoForCollect(ref int equipHealth, ref int equipDefense, ref int equipAttack)
        {
            // m_dic is filled by SetNormalDic and keeps its contents between calls, so it is
            // emptied before the owned books are grouped again.
            m_dic.Clear();
            labelList = new List<UILabel>() { m_lblProperty1, m_lblProperty2, m_lblProperty3 };
            MU.Entity.User me = BattleMgr.GetInstance().V_UserModel;
            // The header shows the number of owned books over the total number of configured
            // books.
            m_lblNameAndValue.text = Localization.Get("monsterbook_name_collect_add") + me.V_MonsterBookIdList.Count + "/" + DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseCount();
            List<int> tempIds = me.V_MonsterBookIdList;
            CBooksBase book = null;
            List<CBooksBase> normalBooklist = new List<CBooksBase>();
            List<CBooksBase> betterBookList = new List<CBooksBase>();
            List<CBooksBase> bossList = new List<CBooksBase>();
            // Non-positive ids are skipped. Each owned book is sorted by q_type: type 1 is normal
            // and also grouped per map in m_dic, type 2 is better, and type 3 is boss. Any other
            // type is ignored.
            for (int i = 0; i < tempIds.Count; i++)
            {
                if(tempIds[i]<=0)
                    continue;
                book = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfig(tempIds[i]);
                if (book.q_type == 1)
                {
                    normalBooklist.Add(book);

                    SetNormalDic(book);
                }
                else if (book.q_type == 2)
                {
                    betterBookList.Add(book);    
                }
                else if (book.q_type == 3)
                {
                    bossList.Add(book);    
                }
            }
            List<int> allBookMapIds = new List<int>();

            // The config maps a key of the form q_type_mapId to the number of normal books that
            // map needs. A map counts as complete when the owned group under the same key holds
            // exactly that many books; for key 1_7 the parsed map id is 7.
            Dictionary<string, int> normalDic = DBMgr.GetInstance().V_BookConfigDB.GetNormalBookMapConfig();    //统计是否达到条件
            foreach (KeyValuePair<string, int> kv in normalDic)
            { 
                if(m_dic.ContainsKey(kv.Key)==true&&m_dic[kv.Key].Count==kv.Value)
                {
                    allBookMapIds.Add(int.Parse(kv.Key.Split('_')[1]));        //是这个地图需要的圣物书
                }
            }

            int hp = 0;
            int de = 0;
            int attac = 0;
            CBooksMap bookMapCfg = null;
            for (int i = 0; i < allBookMapIds.Count; i++)
            {
                bookMapCfg = DBMgr.GetInstance().V_BookConfigDB.GetBooksMapConfig(allBookMapIds[i]);
                // Each complete map adds its q_common_attr. The first three semicolon entries are
                // read as health, defense and attack, taking the value after the underscore, so
                // 1_100;2_50;3_30 adds 100, 50 and 30.
                string[] strs = bookMapCfg.q_common_attr.Split(';');
                hp = hp + int.Parse(strs[0].Split('_')[1]);
                de = de + int.Parse(strs[1].Split('_')[1]);
                attac = attac + int.Parse(strs[2].Split('_')[1]);
            }

            // Better books are grouped by map id. The number owned in a map selects the tier of
            // that map's special attributes, and the tier string is read in the same three-entry
            // form.
            Dictionary<int, List<int>> betterLTempDic = new Dictionary<int, List<int>>();
            Dictionary<int, string> betterAttrDic = null;
            for (int i = 0; i < betterBookList.Count; i++)
            {
                if(!betterLTempDic.ContainsKey(betterBookList[i].q_map_id))
                {
                    betterLTempDic[betterBookList[i].q_map_id] = new List<int>();
                }
                betterLTempDic[betterBookList[i].q_map_id].Add(betterBookList[i].q_id);
            }
            foreach (KeyValuePair<int, List<int>> kv in betterLTempDic)
            {
                bookMapCfg = DBMgr.GetInstance().V_BookConfigDB.GetBooksMapConfig(kv.Key);
                betterAttrDic = ParseJsonStr(bookMapCfg.q_special_attr);
                string[] strs = betterAttrDic[kv.Value.Count].Split(';');
                hp = hp + int.Parse(strs[0].Split('_')[1]);
                de = de + int.Parse(strs[1].Split('_')[1]);
                attac = attac + int.Parse(strs[2].Split('_')[1]);
            }
            float bossHp = 0;
            float bossDe = 0;
            float bossAtt = 0;
            Dictionary<int, string> bossAttrDic = null;
            // Boss stats go into float totals kept apart from the flat integer totals, so
            // fractions from the percentage bonuses survive until the final ceiling.
            for (int i = 0; i < bossList.Count; i++)
            {
                bookMapCfg = DBMgr.GetInstance().V_BookConfigDB.GetBooksMapConfig(bossList[i].q_map_id);
                book = bossList[i];
                // Earlier bosses' totals are held aside while this book's stats are worked out.
                float prevHp = bossHp;
                float prevDe = bossDe;
                float prevAtt = bossAtt;
                // bossHp, bossDe and bossAtt now hold only this book's base stats, read from its
                // q_attr in the order health, defense, attack.
                bossHp = int.Parse(book.q_attr.Split(';')[0].Split('_')[1]);
                bossDe = int.Parse(book.q_attr.Split(';')[1].Split('_')[1]);
                bossAtt = int.Parse(book.q_attr.Split(';')[2].Split('_')[1]);
                // Without a special add, each q_boss_add entry raises this book's stats by its
                // value in ten-thousandths, compounding. Base 1000 with two entries of 500 gives
                // 1050, then 1102.5.
                if (string.IsNullOrEmpty(bookMapCfg.q_boss_special_add))
                {
                    string[] strs = bookMapCfg.q_boss_add.Split(';');
                    string[] ss = null;
                    if (strs.Length > 0)
                    {
                        for (int j = 0; j < strs.Length; j++)
                        {
                            ss = strs[j].Split('_');
                            bossHp = bossHp + (bossHp * int.Parse(ss[1])) * 0.0001f;
                            bossDe = bossDe + (bossDe * int.Parse(ss[1])) * 0.0001f;
                            bossAtt = bossAtt + (bossAtt * int.Parse(ss[1])) * 0.0001f;

                        }
                    }
                    else
                    {
                        ss = bookMapCfg.q_boss_add.Split('_');
                        bossHp = bossHp + (bossHp * int.Parse(ss[1])) * 0.00001f;
                        bossDe = bossDe + (bossDe * int.Parse(ss[1])) * 0.00001f;
                        bossAtt = bossAtt + (bossAtt * int.Parse(ss[1])) * 0.00001f; 
                    }
                }
                else
                {
                    // With a special add, this book's base stats stay unscaled, and the entry
                    // keyed by the book id adds flat values to the non-boss totals instead.
                    bossAttrDic = ParseJsonStr(bookMapCfg.q_boss_special_add);
                    string[] strs = bossAttrDic[bossList[i].q_id].Split(';');
                    hp = hp + int.Parse(strs[0].Split('_')[1]);
                    de = de + int.Parse(strs[1].Split('_')[1]);
                    attac = attac + int.Parse(strs[2].Split('_')[1]);
                }
                // The earlier bosses' totals are added back, so after the loop each field holds
                // the sum over all boss books.
                bossHp += prevHp;
                bossDe += prevDe;
                bossAtt += prevAtt;
            }
            // Flat and boss totals are summed and rounded up once, so 200 and 1102.5 give 1303;
            // the same rounded values go to the ref counters and to the labels.
            equipHealth += Mathf.CeilToInt(hp + bossHp);
            equipDefense += Mathf.CeilToInt(de + bossDe);
            equipAttack += Mathf.CeilToInt(attac + bossAtt);
            labelList[0].text = Localization.Get("monsterbook_name_health") + "+" + Mathf.CeilToInt(hp + bossHp);
            labelList[1].text = Localization.Get("monsterbook_name_defense") + "+" + Mathf.CeilToInt(de + bossDe);
            labelList[2].text = Localization.Get("monsterbook_name_attack") + "+" + Mathf.CeilToInt(attac + bossAtt);
        }
        private Dictionary<int, string> ParseJsonStr(string content)
        {
            Dictionary<int, string> attrdDic = new Dictionary<int, string>();
            return attrdDic;
        }
        /// <summary>
        /// Keyed by q_type, an underscore and q_map_id, matching the keys of the normal book map
        /// config; each value lists the owned normal books of one map.
        /// </summary>
        Dictionary<string, List<CBooksBase>> m_dic = new Dictionary<string, List<CBooksBase>>();
        /// <summary>
        /// Appends the book to the list under its key and creates the list on first use, so a
        /// repeated owned id appears twice in the list.
        /// </summary>
        private void SetNormalDic(CBooksBase book)
        {
            if (m_dic.ContainsKey(book.q_type + "_" + book.q_map_id))
            { 
                m_dic[book.q_type + "_" + book.q_map_id].Add(book);
            }
            else
            {
                m_dic[book.q_type + "_" + book.q_map_id] = new List<CBooksBase>();
                m_dic[book.q_type + "_" + book.q_map_id].Add(book);
            }
        }

        /// <summary>
        /// 特殊属性
        /// </summary>
        public void F_InitSpecialAddInfo()
        {
            // Shows only the book level row. The first and third labels are disabled, and no
            // method in this class enables them again.
            MU.Entity.User me = BattleMgr.GetInstance().V_UserModel;
            CBooksResolve resolveConfig = DBMgr.GetInstance().V_BookConfigDB.GetBooksResolveConfig(me.V_MonsterBookLv);
            m_lblNameAndValue.text = Localization.Get("monsterbook_name_level_add") + "Lv." + me.V_MonsterBookLv;
            m_lblProperty1.enabled = false;
            m_lblProperty3.enabled = false;
            // q_attr is scaled by 0.01 and shown as a percent, so 250 shows as +2.5%.
            m_lblProperty2.text = Localization.Get("monsterbook_name_level_add") + "+" + resolveConfig.q_attr * 0.01 + "%";
        }
        /// <summary>
        /// Builds display text from an attribute string. Each type_value entry becomes the type's
        /// name, a plus sign and the value, and entries are joined with nothing between them. For
        /// example, 1_100;2_50 gives the type 1 name then +100, followed directly by the type 2
        /// name then +50. Null or empty input gives 0.
        /// </summary>
        private string GetAttrValue(string oriStr)
        {
            if (string.IsNullOrEmpty(oriStr))
            {
                return "0";
            }
            string str = string.Empty;
            string[] strs = null;
            if (oriStr.IndexOf(";") != -1)
            {
                strs = oriStr.Split(';');
                for (int i = 0; i < strs.Length; i++)
                {
                    string[] parts = strs[i].Split('_');
                    str += GetAttrType(int.Parse(parts[0])) + "+" + parts[1];
                }
            }
            else
            {
                strs = oriStr.Split('_');
                str += GetAttrType(int.Parse(strs[0])) + "+" + strs[1];
            }
            return str;
        }

        /// <summary>
        /// Keeps only the values. A single entry such as 2_50 returns 50, while several entries
        /// return each value prefixed by an underscore, so 1_100;2_50 gives _100_50. Null or empty
        /// input returns an empty string.
        /// </summary>
        private string GetIntAttrValue(string oriStr)
        {
            if (string.IsNullOrEmpty(oriStr))
            {
                return string.Empty;
            }
            string str = string.Empty;
            string[] strs = null;
            if (oriStr.IndexOf(";") != -1)
            {
                strs = oriStr.Split(';');
                for (int i = 0; i < strs.Length; i++)
                {
                    str = str + "_" + strs[i].Split('_')[1];
                }
            }
            else
            {
                strs = oriStr.Split('_');
                str = strs[1];
            }
            return str;
        }

        /// <summary>
        /// Maps attribute types 1 to 4 to their localized names; any other number falls back to one
        /// shared default text.
        /// </summary>
        private string GetAttrType(int t)
        {
            string str = string.Empty;
            switch (t)
            {
                case 1:
                    str = Localization.Get("script_MonsterRightAddItem_desc3");
                    break;
                case 2:
                    str = Localization.Get("script_MonsterRightAddItem_desc4");
                    break;
                case 3:
                    str = Localization.Get("script_MonsterRightAddItem_desc5");
                    break;
                case 4:
                    str = Localization.Get("script_MonsterRightAddItem_desc6");
                    break;
                default:
                    str = Localization.Get("script_MonsterRightAddItem_desc7");
                    break;
            }
            return str;
        }
    }
}
