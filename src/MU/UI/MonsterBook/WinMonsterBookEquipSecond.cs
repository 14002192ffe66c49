/*
 * Lists the user's owned monster books of one attribute type for the equip screen, with the
 * equipped one first and the rest ordered by points. F_InitData destroys the previous items, then
 * filters and orders the owned ids using each book's config. It then requests the item prefab once
 * per id, parents each loaded instance under the grid and records it in m_itemList for the next
 * clear.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Data.Config;
using MU.Define;
using Core.Asset;
using Core.Panel;
using MU.Tool;
using MU.Manager;
using MU.Scence.Battle;
using MU.Entity;

namespace MU.UI.MonsterBook
{
    public class WinMonsterBookEquipSecond : BaseWindow
    {
        [SerializeField]    //左侧图标
        UIGrid m_grid;
        List<GameObject> m_itemList = new List<GameObject>();

        protected override void Start()
        {
            base.Start();
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMonsterBookEquipSecond;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        private void ClearAll()
        {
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

        public void F_InitData(int type)
        {
            ClearAll();
            MU.Entity.User me = BattleMgr.GetInstance().V_UserModel;
            List<int> tempIds = me.V_MonsterBookIdList;
            // FindAll returns a new list, so the sorting and moving below leave the user's owned
            // list untouched. Type 0 also accepts books whose q_attr_type is 4.
            tempIds = tempIds.FindAll((ab) => {
                CBooksBase book = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfig(ab);
                if (book.q_attr_type == type)
                    return true;
                if (type == 0 && book.q_attr_type == 4)
                    return true;
                return false;
            });//当前类型

            //圣物书排序
            int equipId = tempIds.Find((a) => {
                return me.V_EquipMonsterBookIdList.IndexOf(a) != -1;
            });
            // Sorts in descending order of q_points: b minus a puts higher points first, so 30
            // comes before 20.
            tempIds.Sort((a, b) => {
                CBooksBase compareA = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfig(a);
                CBooksBase compareb = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfig(b);
                return compareb.q_points - compareA.q_points;
            });
            // The equipped book is moved to the front after sorting, so it stays first whatever
            // its points.
            if (equipId > 0)
            {
                tempIds.Remove(equipId);
                tempIds.Insert(0,equipId);
            }

            for (int i = 0; i < tempIds.Count; i++)
            {
                // Copied on each iteration so each load callback gets its own id.
                int bookId = tempIds[i];
                string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "monsterbook/equipSecondSubBookItem");
                AssetManager.GetInstance().F_GetAsset(path, (obj) =>
                {//on asset load finished call back
                    GameObject itemInstance = obj as GameObject;
                    Transform trans = itemInstance.transform;
                    trans.parent = m_grid.transform;
                    trans.localPosition = Vector3.zero;
                    trans.localScale = Vector3.one;
                    trans.localRotation = Quaternion.identity;
                    EquipSecondSubBookItem item = itemInstance.GetComponent<EquipSecondSubBookItem>();
                    item.F_InitItems(bookId);
                    m_itemList.Add(itemInstance);
                }, false, true);
            }
            m_grid.repositionNow = true;
        }
    }
}
