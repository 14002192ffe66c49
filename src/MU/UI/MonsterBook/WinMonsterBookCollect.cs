/*
 * Shows the collection bonuses of one map. It picks which variants of the normal and better panels
 * appear, shows the normal set's completion title and stats and the better set's current or next
 * tier, and spawns one item per book of the map. F_InitInfo does all the work. It first destroys
 * the items from the previous call, then reads the map's book lists and config and compares them
 * with the user's owned book ids. After formatting the stat strings, it requests the item prefab
 * once per book and adds each instance to the grid in the load callback. m_itemList is shared by
 * those callbacks and ClearAll, and it is created in OnEnable.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Scence;
using MU.Manager;
using Core.Asset;
using Core.Panel;
using MU.Tool;
using MU.Define;
using MU.Scence.Battle;
using MU.Entity;

namespace MU.UI.MonsterBook
{
    public class WinMonsterBookCollect : BaseWindow
    {
        [SerializeField]    //普通聚集
        UILabel m_lblNormalTitle;
        [SerializeField]
        UILabel m_lblNormalValue;
        [SerializeField]
        UILabel m_lblBetterTitle;
        [SerializeField]
        UILabel m_lblBetterTitle2;
        [SerializeField]
        UILabel m_lblBetterValue;
        [SerializeField]
        UIGrid m_grid;
        /// <summary>
        /// Holds the spawned item instances; ClearAll destroys and empties them at the start of
        /// each F_InitInfo.
        /// </summary>
        List<GameObject> m_itemList;
        #region BOSS
        [SerializeField]
        GameObject m_normal;
        [SerializeField]
        GameObject m_normalBoss;
        [SerializeField]
        GameObject m_better;
        [SerializeField]
        GameObject m_betterBoss;
        #endregion
        protected override void Start()
        {
            base.Start();
        } 

        private void ClearAll()
        {
            // Returns early when OnEnable has not yet created the list.
            if (m_itemList == null)
            {
                return;
            }
            for (int i = 0; i < m_itemList.Count; i++)
            {
                Destroy(m_itemList[i]);
            }
            m_itemList.Clear();
        }

        void OnEnable()
        {
            // Created once, so ClearAll also destroys items created before an earlier disable.
            if (m_itemList == null)
            {
                m_itemList = new List<GameObject>();
            }
        }

        public void F_InitInfo(int mapId)
        {
            ClearAll();
            List<int> totalList = DBMgr.GetInstance().V_BookConfigDB.GetAllBookBaseConfigByMapId(mapId);
            List<int> normalBook = DBMgr.GetInstance().V_BookConfigDB.GetBookBaseConfigByMapIdAndType(mapId, 1);
            List<int> betterBook = DBMgr.GetInstance().V_BookConfigDB.GetBookBaseConfigByMapIdAndType(mapId, 2);
            MU.Entity.User me = BattleMgr.GetInstance().V_UserModel;
            MU.Data.Config.CBooksMap bookMapConfig = DBMgr.GetInstance().V_BookConfigDB.GetBooksMapConfig(mapId);
            // A map that requires no normal books shows the boss variant of the normal panel
            // instead. The better panel below follows the same rule using q_special_num.
            if (bookMapConfig.q_common_num <= 0)
            {
                m_normal.SetActive(false);
                m_normalBoss.SetActive(true);
            }
            else
            {
                m_normal.SetActive(true);
                m_normalBoss.SetActive(false);
            }
            if (bookMapConfig.q_special_num <= 0)
            {
                m_better.SetActive(false);
                m_betterBoss.SetActive(true);
            }
            else
            {
                m_better.SetActive(true);
                m_betterBoss.SetActive(false);
            }
            List<int> normalHasList = new List<int>();
            // Collects the owned ids that belong to this map's normal books; a repeated owned id
            // would be counted twice.
            for (int i = 0; i < me.V_MonsterBookIdList.Count; i++)
            {
                if (normalBook.IndexOf(me.V_MonsterBookIdList[i]) != -1)
                {
                    normalHasList.Add(me.V_MonsterBookIdList[i]);
                }
            }
            // Equal counts mean every normal book of the map is owned, which selects the completed
            // title.
            if (normalHasList.Count == normalBook.Count)
            {
                m_lblNormalTitle.text = Localization.Get("script_WinMonsterBookCollect_desc0");
            }
            else
            {
                m_lblNormalTitle.text = Localization.Get("script_WinMonsterBookCollect_desc1");
            }
            string[] strs;
            if (!string.IsNullOrEmpty(bookMapConfig.q_common_attr))
            {
                strs = bookMapConfig.q_common_attr.Split(';');
                // The first three entries of q_common_attr become three lines of type name, plus
                // sign and value, each ending in a newline. For example, 1_100;2_50;3_30 gives the
                // type 1 name +100, then the type 2 name +50, then the type 3 name +30.
                m_lblNormalValue.text = GetPropertyType(int.Parse(strs[0].Split('_')[0])) + "+" + int.Parse(strs[0].Split('_')[1]) + "\n"
                    + GetPropertyType(int.Parse(strs[1].Split('_')[0])) + "+" + int.Parse(strs[1].Split('_')[1]) + "\n"
                    + GetPropertyType(int.Parse(strs[2].Split('_')[0])) + "+" + int.Parse(strs[2].Split('_')[1]) + "\n";
            }
            List<int> betterHasList = new List<int>();
            for (int i = 0; i < me.V_MonsterBookIdList.Count; i++)
            {
                if (betterBook.IndexOf(me.V_MonsterBookIdList[i]) != -1)
                {
                    betterHasList.Add(me.V_MonsterBookIdList[i]);
                }
            }

            if (!string.IsNullOrEmpty(bookMapConfig.q_special_attr))
            {
                Dictionary<int, string> dic = ParseJsonStr(bookMapConfig.q_special_attr);
                string str;
                // The special config is keyed by owned count. When the owned count equals the
                // number of tiers, the tier for that count is shown as reached; otherwise the next
                // tier is shown as the goal, so 2 owned out of 4 tiers shows tier 3.
                if (betterHasList.Count == dic.Count)
                {
                    str = dic[betterHasList.Count];
                    m_lblBetterTitle2.text = Localization.Get("script_WinMonsterBookCollect_desc2");
                    m_lblBetterTitle.text = Localization.Get("script_WinMonsterBookCollect_desc0");
                }
                else
                {
                    m_lblBetterTitle2.text = Localization.Get("script_WinMonsterBookCollect_desc3") + (betterHasList.Count + 1) +
                        Localization.Get("script_WinMonsterBookCollect_desc4");
                    str = dic[betterHasList.Count + 1];
                }
                strs = str.Split(';');
                m_lblBetterValue.text = GetPropertyType(int.Parse(strs[0].Split('_')[0])) + "+" + int.Parse(strs[0].Split('_')[1]) + "\n"
                    + GetPropertyType(int.Parse(strs[1].Split('_')[0])) + "+" + int.Parse(strs[1].Split('_')[1]) + "\n"
                    + GetPropertyType(int.Parse(strs[2].Split('_')[0])) + "+" + int.Parse(strs[2].Split('_')[1]) + "\n";
            }

            for (int i = 0; i < totalList.Count; i++)
            {
                string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "monsterbook/collectSubBookItem");
                // bookId copies the loop value so each load callback initializes its own book;
                // capturing i instead would hand every callback the same shared variable.
                int bookId = totalList[i];
                AssetManager.GetInstance().F_GetAsset(path, (obj) =>
                {//on asset load finished call back
                    GameObject itemInstance = obj as GameObject;
                    // Parenting the item under the grid and resetting its local position, scale
                    // and rotation places it in grid space whatever the prefab's own transform
                    // was.
                    Transform trans = itemInstance.transform;
                    trans.parent = m_grid.transform;
                    trans.localPosition = Vector3.zero;
                    trans.localScale = Vector3.one;
                    trans.localRotation = Quaternion.identity;
                    CollectSubBookItem item = itemInstance.GetComponent<CollectSubBookItem>();
                    item.F_InitItems(bookId);
                    m_itemList.Add(itemInstance);
                }, false, true);
            }
            // Asks the grid to lay out its children again.
            m_grid.repositionNow = true;
        }

        private Dictionary<int, string> ParseJsonStr(string content)
        {
            Dictionary<int, string> attrdDic = new Dictionary<int, string>();
            return attrdDic;
        }

        /// <summary>
        /// Maps types 1 to 3 to their names; every other type uses one default text.
        /// </summary>
        private string GetPropertyType(int type)
        {
            string str = string.Empty;
            switch (type)
            {
                case 1:
                    str = Localization.Get("script_WinMonsterBookCollect_desc5");
                    break;
                case 2:
                    str = Localization.Get("script_WinMonsterBookCollect_desc6");
                    break;
                case 3:
                    str = Localization.Get("script_WinMonsterBookCollect_desc7");
                    break;
                default:
                    str = Localization.Get("script_WinMonsterBookCollect_desc8");
                    break;
            }
            return str;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMonsterBookCollect;
        }

        public override bool F_CheckCanOpen()
        {
            // The window has no opening condition.
            return true;
        }
    }
}
