/*
 * Lists wearable wing equipment in a grid for choosing. F_RefreshItemList filters the given list
 * and creates one prefab copy per remaining item under the grid. Each copy is filled by
 * WingRefineChooseItem.F_RefreshAll with the item id, and the grid is repositioned once at the
 * end.
 */
namespace MU.UI.EquipMake
{
    using MU.Bag;
    using MU.Common;
    using MU.Define;
    using MU.Property;
    using MU.Scence.Battle;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class WinWingRefineChoose : Core.Panel.BaseWindow
    {
        [SerializeField]
        private GameObject m_ItemPrefab;
        [SerializeField]
        private UIGrid m_Grid;

        public WinWingRefineChoose()
        {
        }

        private void CreateItem(long id)
        {
            // The copy is activated and moved under the grid with unit scale and zero position, so
            // the grid decides its placement. A copy without WingRefineChooseItem stays in the
            // grid unfilled.
            GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.m_ItemPrefab);
            if (!(null == gameObject))
            {
                gameObject.SetActive(true);
                gameObject.transform.parent = this.m_Grid.transform;
                gameObject.transform.localScale = Vector3.one;
                gameObject.transform.localPosition = Vector3.zero;
                WingRefineChooseItem component = gameObject.GetComponent<WingRefineChooseItem>();
                if (null != component)
                {
                    component.F_RefreshAll(id);
                }
            }
        }

        public void F_RefreshItemList(List<CEquipItem> lst)
        {
            // A null or empty list creates nothing and skips the reposition. Existing grid
            // children are left in place, so each call adds rows.
            if ((lst != null) && (lst.Count >= 1))
            {
                for (int i = 0; i < lst.Count; i++)
                {
                    CEquipItem item = lst[i];
                    if ((item.V_EquipType == EM_EquWearType.Wing) && UtilItem.CanWearNotTip(item, false))
                    {
                        // Only items with a positive V_LostTime are checked for expiry. For
                        // example, a lost time of 1000 against a server time of 1200 gives -200,
                        // and the item is skipped.
                        if (item.V_LostTime > 0f)
                        {
                            float num2 = item.V_LostTime - BattleMgr.V_ServerTime;
                            if (num2 <= 0f)
                            {
                                continue;
                            }
                        }
                        this.CreateItem(item.V_ID);
                    }
                }
                this.m_Grid.Reposition();
            }
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinWingRefineChoose;
        }

        protected override void Start()
        {
            base.Start();
        }
    }
}
