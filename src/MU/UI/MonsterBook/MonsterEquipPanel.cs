/*
 * Shows and manages the four monster-book equip slots. Start subscribes to the monster-book
 * model's EquipDataBack event and the one-key button, then builds the slots. Each equip reply
 * closes the secondary equip window and rebuilds the slots. OnDestroy unsubscribes and destroys
 * the items. The one-key action scans the player's owned books, picks the highest-valued book per
 * attribute type, and sends an equip request for each slot whose pick differs from the book
 * already equipped.
 */
using MU.Data.Config;
using MU.Manager;
using MU.Define;
using MU.Entity;
using MU.Scence.Battle;
using MU.Tool;
using UnityEngine;
using Core.Asset;
using static Core.MVC.Notifier;
using System.Collections.Generic;
using Core.Panel;
using MU.UI.MonsterBook;

namespace MU.UI.MonsterBook
{

    public class MonsterEquipPanel : Core.Panel.BaseTabPanel
    {
        //属性UI
        [SerializeField]
        private UILabel m_lblAttack;
        [SerializeField]
        private UILabel m_lblDefense;
        [SerializeField]
        private UILabel m_lblHealth;
        [SerializeField]
        private UILabel m_lblBoss;
        [SerializeField]
        private UIButton m_btnOneKey;

        [SerializeField]
        private UIGrid m_grid;

        //装备集合
        private List<GameObject> itemList;

        void Start()
        {
            Init(MonsterBookMgr.GetInstance().V_MonsterBookModel);
            BindModel(EM_MonsterBookEventType.EquipDataBack, OnEquipBack);
            EventDelegate.Add(m_btnOneKey.onClick, OnClickOneKey);

            // Created before F_InitEquipItem, whose ClearAll call and load callbacks both use this
            // list.
            itemList = new List<GameObject>();

            F_InitEquipItem();
        }

        protected override void OnDestroy()
        {
            // Unsubscribe first, so a later EquipDataBack does not call into a panel that is being
            // destroyed.
            UnBindModel(EM_MonsterBookEventType.EquipDataBack, OnEquipBack);
            ClearAll();
            base.OnDestroy();
        }

        //一键装配
        private void OnClickOneKey()
        {
            User user = BattleMgr.GetInstance().V_UserModel;

            List<int> temp = user.V_MonsterBookIdList;

            CBooksBase des = null;

            int attackId = 0;
            int defenseId = 0;
            int healthId = 0;
            int bossId = 0;



            // Running maximum, reset to 0 before each pass. Because the comparison is strict, a
            // book is picked only if its value exceeds 0, and on a tie the earlier book in the
            // owned list wins. If nothing is picked, the id stays 0 and no request is sent.
            int tempAttack = 0;
            //全局攻击防御血量BOSS属性相加比较
            for (int i = 0; i < temp.Count; i++)
            {
                des = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfig(temp[i]);

                // Type 1 reads the number after the first '_' in q_attr, so "x_50" gives 50. The
                // best type-1 book goes into healthId, which is compared with slot 0 below.
                if (des.q_attr_type == 1)
                {
                    if (int.Parse(des.q_attr.Split('_')[1]) > tempAttack)
                    {
                        tempAttack = int.Parse(des.q_attr.Split('_')[1]);

                        healthId = des.q_id;
                    }
                }
            }
            tempAttack = 0;
            for (int i = 0; i < temp.Count; i++)
            {
                des = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfig(temp[i]);

                // Same scan for type 2; the winner goes into defenseId, which is compared with
                // slot 1.
                if (des.q_attr_type == 2)
                {
                    if (int.Parse(des.q_attr.Split('_')[1]) > tempAttack)
                    {
                        tempAttack = int.Parse(des.q_attr.Split('_')[1]);

                        defenseId = des.q_id;
                    }
                }
            }
            tempAttack = 0;
            for (int i = 0; i < temp.Count; i++)
            {
                des = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfig(temp[i]);

                // Same scan for type 3; the winner goes into attackId, which is compared with slot
                // 2.
                if (des.q_attr_type == 3)
                {
                    if (int.Parse(des.q_attr.Split('_')[1]) > tempAttack)
                    {
                        tempAttack = int.Parse(des.q_attr.Split('_')[1]);

                        attackId = des.q_id;
                    }
                }
            }
            tempAttack = 0;
            for (int i = 0; i < temp.Count; i++)
            {
                des = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfig(temp[i]);

                if (des.q_attr_type == 4)
                {
                    // Type 4 holds three ';'-separated entries, and the values after '_' are
                    // summed. For example, "a_10;b_20;c_5" scores 35. The highest sum goes into
                    // bossId, which is compared with slot 3.
                    int res = int.Parse(des.q_attr.Split(';')[0].Split('_')[1]) + int.Parse(des.q_attr.Split(';')[1].Split('_')[1]) + int.Parse(des.q_attr.Split(';')[2].Split('_')[1]);
                    if (res > tempAttack)
                    {
                        tempAttack = res;

                        bossId = des.q_id;
                    }
                }
            }

            Debuger.Log("healthId: " + healthId + ", defenseId: " + defenseId + ", attackId: " + attackId + ", bossId: " + bossId);

            // A request is sent only when a book was found and it differs from the id in the
            // matching slot. Slots 0 to 3 are indexed directly here, whereas F_InitEquipItem first
            // checks the list length.
            if (healthId > 0 && healthId != user.V_EquipMonsterBookIdList[0])
            {
                MonsterBookMgr.GetInstance().V_MonsterBookNetLogic.F_SendReqEquipMonsterBookMessage(healthId);
            }

            if (defenseId > 0 && defenseId != user.V_EquipMonsterBookIdList[1])
            {
                MonsterBookMgr.GetInstance().V_MonsterBookNetLogic.F_SendReqEquipMonsterBookMessage(defenseId);
            }

            if (attackId > 0 && attackId != user.V_EquipMonsterBookIdList[2])
            {
                MonsterBookMgr.GetInstance().V_MonsterBookNetLogic.F_SendReqEquipMonsterBookMessage(attackId);
            }

            if (bossId > 0 && bossId != user.V_EquipMonsterBookIdList[3])
            {
                

                MonsterBookMgr.GetInstance().V_MonsterBookNetLogic.F_SendReqEquipMonsterBookMessage(bossId);
            }
        }

        //收到装备返回消息
        private void OnEquipBack(params object[] o)
        {
            // A reply means the equipped ids may have changed, so the secondary window is closed
            // and all four slots are rebuilt from the user model.
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinMonsterBookEquipSecond);
            F_InitEquipItem();
        }

        //清空装备物品
        private void ClearAll()
        {
            // itemList is null until Start has run, so there is nothing to destroy in that case.
            if (null == itemList) return;

            for (int i = 0; i < itemList.Count; i++)
            {
                Destroy(itemList[i]);
            }

            itemList.Clear();
        }

        //初始化装配物品
        private void F_InitEquipItem()
        {
            // Remove the previous slot objects so that a rebuild after a reply does not stack
            // duplicates.
            ClearAll();

            User user = BattleMgr.GetInstance().V_UserModel;
            int i = 0;
            // Items are named "0" to "3" below, so alphabetic sorting keeps slot order whatever
            // order the assets load in.
            m_grid.sorting = UIGrid.Sorting.Alphabetic;


            for (i = 0; i < 4; i++)
            {
                string rpath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "monsterbook/bookEquipItem");
                // A per-iteration copy is needed because the lambda captures variables, and the
                // shared loop variable i would already be 4 when a later callback runs.
                int slot = i;
                AssetManager.GetInstance().F_GetAsset(rpath, (o) =>
                {
                    GameObject item = o as GameObject;
                    item.name = slot + string.Empty;

                    Transform tran = item.transform;
                    tran.parent = this.m_grid.transform;
                    tran.localRotation = Quaternion.identity;
                    tran.localScale = Vector3.one;
                    itemList.Add(item);
                    m_grid.repositionNow = true;

                    BookEquipSubItem subItem = item.GetComponent<BookEquipSubItem>();

                    // Without the component the item stays in the grid but is left uninitialised.
                    if (null == subItem)
                    {
                        Debuger.LogError("缺少BookEquipSubItem脚本");
                        return;
                    }

                    // Slots beyond the length of the equipped list show book id 0. Slot 3 passes
                    // type 0, while slots 0 to 2 pass slot+1, giving 1, 2 and 3.
                    if (user.V_EquipMonsterBookIdList.Count > slot)
                    {
                        if ((slot + 1) == 4)
                        {
                            subItem.F_InitEquipSubItem(user.V_EquipMonsterBookIdList[slot], 0);
                        }
                        else
                        {
                            subItem.F_InitEquipSubItem(user.V_EquipMonsterBookIdList[slot], slot + 1);
                        }

                    }
                    else
                    {
                        if ((slot + 1) == 4)
                        {
                            subItem.F_InitEquipSubItem( 0, 0);
                        }
                        else
                        {
                            subItem.F_InitEquipSubItem(0, slot + 1);
                        }
                    }
                }, false, true, false, false, false, false);
            }
            // Re-lays out any items whose callbacks already ran during the loop.
            m_grid.repositionNow = true;
        }

    }

}
