/*
 * Represents one upgrade material icon built on CastItemIconBase, which compares the owned count
 * V_Num with the required V_NeedNum. Clicking the icon opens the item tip window showing ways to
 * obtain the item. If a dragon panel is linked, that panel's background is blurred as well.
 * F_GetId and F_CheckBind look up bag items by this icon's model id. They pick a concrete item, or
 * report whether unbound or bound stacks can cover the requirement.
 */
using Core.Asset;
using Core.Panel;
using Core.Sound;
using MU;
using MU.Bag;
using MU.Common;
using MU.Data;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.UI;
using MU.UI.Base;
using MU.UI.Tip;
using Pathfinding;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.Ring
{
    public class DragonUpgradeItem : CastItemIconBase
    {
        [SerializeField]
        private GameObject m_EnoughMask;
        public PanelDragonView m_PanelDragonView;

        private void RefreshEnoughMark()
        {
            // The mask shows only while V_Num is below V_NeedNum; an exact match hides it.
            if (V_Num < V_NeedNum)
            {
                m_EnoughMask.SetActive(true);
            }
            else
            {
                m_EnoughMask.SetActive(false);
            }
        }

        public void F_RefreshCurItem()
        {
            RefreshNum();

        }

        public override void F_ShowTips()
        {
            if (m_Cfg == null)
            {
                return;
            }
            CPackItem item = new CPackItem(m_Cfg);
            if(item != null)
            {
                // The callback receives the opened window and casts it to WinTipItem before
                // setting the item.
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinEquipItemTip, false, view =>
                {
                    var t = (WinTipItem)view;
                    t.SetItem(item, EM_ItemTipType.WaysForAchieving);
                    if(m_PanelDragonView != null)
                    {
                        m_PanelDragonView.F_ShowBlurBack(true);
                    }
                }, true, false, false);
            }
        }

        public long F_GetId()
        {
            // Returns the ID of the first bag item with this model, or 0 when none is held.
            List<CItemBase> items = BagMgr.GetInstance().V_BagModel.F_GetItemsByModelID(V_ModelId);
            if (items.Count > 0)
            {
                return items[0].V_ID;
            }
            return 0L;
        }

        /// <summary>
        /// 检测卡片是否有绑定的
        /// </summary>
        /// <returns></returns>
        public int F_CheckBind()
        {
            List<CItemBase> items = BagMgr.GetInstance().V_BagModel.F_GetItemsByModelID(V_ModelId);
            int bindCount = 0,unBindCount = 0;
            if (items.Count > 0)
            {
                CItemBase item = null;
                for (int i = 0; i < items.Count; i++)
                {

                    item = items[i];

                    // Here bindCount sums the stacks that F_IsBind reports as not bound, and
                    // unBindCount sums the bound stacks.
                    if (!UtilItem.F_IsBind(item))
                    {
                        //未绑定的物品数量
                        bindCount += (int)item.V_Num;
                        // Returns 1 as soon as the unbound stacks alone cover the need, which ends
                        // the scan early.
                        if (bindCount >= V_NeedNum)
                        {
                            //未绑的足足的
                            return 1;
                        }
                    }
                    else
                    {
                        //绑定的数量
                        unBindCount += (int)item.V_Num;
                    }
                }
            }
            // Returns 2 when only the combined total covers the need: a need of 5 with 3 unbound
            // and 4 bound gives 7, which is enough. Otherwise it returns 0, including for an empty
            // bag with a positive need.
            if (unBindCount + bindCount >= V_NeedNum)
            {
                //绑定的数量加上未绑定足够
                return 2;
            }
            return 0;
        }

        protected override void OnClick()
        {
            F_ShowTips();
        }
    }
}
