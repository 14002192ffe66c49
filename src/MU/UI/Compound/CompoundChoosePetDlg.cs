/*
 * Lists the unexpired pets in the bag as clickable icons so the player can fill the stored
 * CompoundPetItemIcon. F_SetItem stores that slot and rebuilds the list. When the slot's model id
 * list is non-empty it is used as a filter; otherwise every unexpired bag equip is taken. Each
 * created CompoundChoosePetIcon gets this dialog as its parent. Its click comes back through
 * F_SetChoosItemId, which puts the id into the stored slot and closes the dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Bag;
using MU.Property;
using MU.Define;
using MU.Common;
using MU.Scence.Battle;
using System;

namespace MU.UI.Compound
{

    public class CompoundChoosePetDlg : BaseAlert
    {
        [SerializeField]
        private UIGrid m_Grid;

        [SerializeField]
        private UIScrollView m_ScrollView;

        [SerializeField]
        private GameObject m_IconPrefab;
        

        //缓存对象；
        private CompoundPetItemIcon m_Item;

        private WinCompound m_Parent;

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override EM_AlertType F_GetAlertType()
        {
            return EM_AlertType.CompoundChoosePetDlg;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override void F_OpenAlertPar(object[] pPar, Action<MU.Define.EM_AlertType, object[]> pCloseCallBackFun)
        {

        }

        protected override void Start()
        {
            base.Start();
        }

       // 选择背包里的宠物
        private void ChooseEquip(ref List<long> lst)
        {
            //包裹装备
            Dictionary<long, CEquipItem> itemDic = BagMgr.GetInstance().V_BagModel.F_GetPackEquipItems();
            foreach (long key in itemDic.Keys)
            {
                CEquipItem item = itemDic[key];
                // Only equips whose expiry is still ahead of the server time are offered; the test
                // is in isPetTimeNotOver.
                if(this.isPetTimeNotOver(item))
                    lst.Add(item.V_ID);
            }
        }

        private void ChoosEquipsByModelIds(ref List<long> lst, List<int> modellst)
        {
            //包裹装备
            Dictionary<long, CEquipItem> itemDic = BagMgr.GetInstance().V_BagModel.F_GetPackEquipItems();
            foreach (long key in itemDic.Keys)
            {
                CEquipItem item = itemDic[key];
                if (modellst.Contains(item.V_ModelID) && this.isPetTimeNotOver(item))
                {
                    lst.Add(item.V_ID);
                }
            }
        }

        /// <summary>
        /// An equip counts as live only with a positive V_LostTime that is still later than
        /// BattleMgr.V_ServerTime. A lost time of 1000 at server time 900 gives 100 and returns
        /// true, while a lost time of 0 returns false at once.
        /// </summary>
        private bool isPetTimeNotOver(CEquipItem equ)
        {
            if (equ == null)
                return false;
            int lostTime = equ.V_LostTime;
            if (lostTime > 0)
            {
                int overTime = 0;
                overTime = (lostTime - BattleMgr.V_ServerTime);
                if (overTime > 0)
                    return true;
                else
                    return false;
            }
            else
            {
                return false;
            }
        }

        private void SetChooseItemView(List<long> lst)
        {
            //隐藏所有格子
            Transform parent = m_Grid.transform;
            // Existing children are hidden rather than destroyed, and new icons are instantiated
            // for the current list.
            for (int i = 0; i < parent.childCount; ++i)
            {
                parent.GetChild(i).gameObject.SetActive(false);
            }

            //显示包裹里的物品
            for (int i = 0; i < lst.Count; ++i)
            {
                CreateIcon(lst[i]);
            }
            // Reposition lays out the grid only after all new icons are added, because CreateIcon
            // places each one at the local origin.
            m_Grid.Reposition();
        }

        private void CreateIcon(long id)
        {
            GameObject iconGo = GameObject.Instantiate(m_IconPrefab);
            if (null == iconGo)
                return;
            iconGo.SetActive(true);
            // Setting transform.parent keeps the world transform, so scale and position are reset
            // to local values under the grid afterwards.
            iconGo.transform.parent = m_Grid.transform;
            iconGo.transform.localScale = Vector3.one;
            iconGo.transform.localPosition = Vector3.zero;
            CompoundChoosePetIcon icon = iconGo.GetComponent<CompoundChoosePetIcon>();
            if (null != icon)
            {
                icon.F_SetParent(this);
                icon.F_RefreshAll(id);
            }
        }

        private void RefreshItemList()
        {
            // Without a slot there is no model filter and nowhere to put the pick, so the view is
            // left as it is.
            if(null == m_Item)
                return;
            List<long> lst = new List<long>();
            List<int> modellst = m_Item.F_GetItemModelList();
            if (modellst.Count > 0)
            {
                ChoosEquipsByModelIds(ref lst, modellst);
            }
            else
            {
                ChooseEquip(ref lst);
            }
            SetChooseItemView(lst);
        }

        public void F_SetItem(CompoundPetItemIcon item)
        {
            m_Item = item;
            RefreshItemList();
        }

        public void F_SetParent(WinCompound parent)
        {
            m_Parent = parent;
        }

        public void F_SetChoosItemId(long id)
        {
            // A click before F_SetItem has stored a slot does nothing and leaves the dialog open.
            if (null != m_Item)
            {
                m_Item.F_PutIcon(id);
                OnClickCloseBtn();
            }
        }
    }
}
