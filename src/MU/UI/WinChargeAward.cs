/*
 * Shows a list of reward items built from a dictionary of item id to count, and runs a
 * caller-supplied action when the buy button is clicked. F_RefreshAward stores the callback, then
 * clones the template cell once per entry, fills in item and count, and lays the clones out five
 * per row. The button handler records an event and then invokes the stored callback, and does
 * nothing at all when no callback was given.
 */
using System;
using Core.Panel;
using static Core.MVC.Notifier;
using MU.Data.Config;
using MU.Define;
using MU.UI.Base;
using UnityEngine;
using System.Collections.Generic;

namespace MU.UI
{
    public class WinChargeAward : BaseWindow
    {
        public WinChargeAward() { }
        [SerializeField]
        private GameObject m_CellMapAward;       //每个物品位置
        [SerializeField]
        private UIButton m_buyBtn;
     
        private Action m_clickAction;

        /// <summary>
        /// Column step and row step in local units; the row step is negative so each new row of
        /// five sits below the previous one.
        /// </summary>
        private int m_nWidthAward = 120;
        private int m_nHeightAward = -120;
        
        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_buyBtn.onClick, onBuyClick);
        }
        private void onBuyClick()
        {
            // With no callback stored, the event is not recorded either, so the button does
            // nothing.
            if (m_clickAction != null)
            {
                VersionManager.AddImportantEvent(ImportantEvent.UseImportantItem, 900015);
                m_clickAction();
            }
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinChargeAward;
        }
        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }
        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }
        public void F_RefreshAward(Dictionary<int, int> pMapDropItem, Action pAction = null)
        {
            // Replaces any earlier callback; passing null leaves the buy button doing nothing.
            m_clickAction = pAction;
            int nPos = 0;
            foreach (var item in pMapDropItem)
            {
                GameObject rewardItemObj = GameObject.Instantiate(m_CellMapAward) as GameObject;
                if (rewardItemObj)
                {
                    CollectWordItem rewardItem = rewardItemObj.GetComponent<CollectWordItem>();
                    if (rewardItem != null)
                    {
                        rewardItem.F_Refresh(item.Key);
                        rewardItem.F_SetNum(item.Value, false);
                    }
                    rewardItemObj.SetActive(true);
                    // Clones are parented next to the template so they share its layout space and
                    // scale reference.
                    rewardItemObj.transform.parent = m_CellMapAward.transform.parent;
                    rewardItemObj.transform.localScale = Vector3.one;
                    // Five columns per row with a fixed 20 unit drop: entry 0 lands at (0, -20)
                    // and entry 7 at column 2, row 1, giving (240, -140).
                    rewardItemObj.transform.localPosition = new Vector3(m_nWidthAward * (nPos % 5), m_nHeightAward * (nPos / 5) - 20, 0);

                    nPos++;
                }
            }
        }
    }
}
