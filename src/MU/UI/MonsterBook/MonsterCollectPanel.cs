/*
 * Builds the monster-book collection grid. For every configured book map, it counts how many of
 * the player's owned book ids fall on that map. It then loads one collectSubItem per map and hands
 * it the map key, the map's config value and that owned count. Items are parented into the grid as
 * their assets arrive.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Define;
using Core.Asset;
using MU.Tool;
using MU.Manager;
using MU.Entity;
using MU.Data.Config;
using MU.Scence.Battle;

namespace MU.UI.MonsterBook
{
    public class MonsterCollectPanel : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        private UIGrid m_grid;                      //图鉴grid


        private Dictionary<int, int> m_dic;         //图鉴ID
        private List<GameObject> m_itemList;        //物品集合

        private Dictionary<int, int> m_hasDic; //玩家已拥有怪物对应不同类型的数量字典

        // Use this for initialization
        void Start()
        {
            //获取所有图鉴地图配置
            m_dic = DBMgr.GetInstance().V_BookConfigDB.GetAllBookMapConfig();

            //初始化字典集合
            m_hasDic = new Dictionary<int, int>();
            m_itemList = new List<GameObject>();


            // Seed every configured map with zero, so a map where the player owns nothing still
            // shows a count and the += below never meets a missing key.
            foreach (var kvp in m_dic)
            {
                m_hasDic[kvp.Key] = 0;

            }


            User user = BattleMgr.GetInstance().V_UserModel;

            List<int> temp = user.V_MonsterBookIdList;

            CBooksBase des = null;
            for (int i = 0; i < temp.Count; i++)
            {
                des = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfig(temp[i]);

                // Owned books whose map id is not among the configured maps are skipped. Example:
                // owned ids resolving to maps 1, 1 and 2 give m_hasDic {1:2, 2:1}.
                if (m_hasDic.ContainsKey(des.q_map_id))
                {

                    m_hasDic[des.q_map_id] += 1;
                }
            }



            // Runs after counting because each sub item reads m_hasDic when its asset is
            // delivered.
            InitCollectItem();


        }

        //初始化图鉴收集集
        private void InitCollectItem()
        {

            // With sorting None, the grid keeps children in the order they were added, so the
            // q_order name set below does not decide the layout.
            m_grid.sorting = UIGrid.Sorting.None;

            foreach (var kvp in m_dic)
            {
                string rpath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "monsterbook/collectSubItem");
                AssetManager.GetInstance().F_GetAsset(rpath, (o) =>
                {
                    GameObject item = o as GameObject;
                    item.name = DBMgr.GetInstance().V_BookConfigDB.GetBooksMapConfig(kvp.Key).q_order.ToString();

                    Transform tran = item.transform;
                    tran.parent = this.m_grid.transform;
                    tran.localPosition = Vector3.zero;
                    tran.localScale = Vector3.one;
                    tran.localRotation = Quaternion.identity;

                    BookCollectSubItem subItem = item.GetComponent<BookCollectSubItem>();
                    subItem.F_InitCollectItem(kvp.Key,kvp.Value, m_hasDic[kvp.Key]);

                    m_itemList.Add(item);
                    // The grid is re-laid out on every added item, because an item can arrive
                    // after the reposition at the end of the loop.
                    m_grid.repositionNow = true;
                }, false, true, false, false, false, false);
            }


            m_grid.repositionNow = true;

        }

    }
}
