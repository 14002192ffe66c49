/*
 * Shows the items a task can take in, lets the player pick some, and hands the picked ones to the
 * task manager. F_Init makes one TaskSubmitItem per dictionary entry from a template and keeps
 * them in m_SubmitItemList. UpdateButton reads that list after F_Init and on each F_ValueChange,
 * to show the lit or the grey submit button. F_Submit collects the item ids of the selected
 * entries. It sends them as a guild or a daily task delivery, chosen by the flag F_Init stored,
 * and then closes the window.
 */
using UnityEngine;
using Core.Panel;
using MU;
using System.Collections.Generic;
using MU.UI.Common;
using MU.Common;
using MU.Property;
using MU.Define;
using MU.Task;
//3.3提交物品
namespace MU.UI.Task
{
    public class WinTaskSubmitView : BaseWindow
    {
        [SerializeField]
        UIScrollView m_ScrollView;
        [SerializeField]
        UIGrid m_Grid;
        [SerializeField]
        GameObject m_SubmitItem;    //一个物品
        [SerializeField]
        GameObject m_SubmitBtn_a;   //提交按钮亮
        [SerializeField]
        GameObject m_SubmitBtn_g;   //提交按钮灰

        /// <summary>
        /// Picks which task model F_Submit delivers to. It is true until F_Init sets it.
        /// </summary>
        bool m_bGuildTask = true;

        /// <summary>
        /// Every item F_Init makes is added here. The list is never cleared, so a second F_Init
        /// adds to the earlier items.
        /// </summary>
        List<TaskSubmitItem> m_SubmitItemList = new List<TaskSubmitItem>();

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.TaskSubmit;
        }

        public override bool F_CheckCanOpen()
        {
            this.ShowSecondLevelWindowEffect();
            return true;
        }

        public void F_Init(bool bGuildTask, Dictionary<int, CItemBase> ItemList)
        {
            m_bGuildTask = bGuildTask;

            // Both branches reset the scroll view and ask for a grid relayout. An empty dictionary
            // makes no items and leaves the button grey.
            if (ItemList.Count > 0)
            {
                foreach (var it in ItemList)
                {
                    GameObject pGo = GameObject.Instantiate(m_SubmitItem); 
                    pGo.SetActive(true);
                    pGo.name = "Item";
                    Transform pTransform = pGo.transform;
                    // The clone is put under the grid and given a zero local position, unit scale
                    // and no rotation, so the grid's layout alone sets where it sits.
                    pTransform.parent = m_Grid.transform;
                    pTransform.localPosition = Vector3.zero;
                    pTransform.localScale = Vector3.one;
                    pTransform.localRotation = Quaternion.identity;

                    TaskSubmitItem pTaskSubmitItem = pGo.GetComponent <TaskSubmitItem>();

                    pTaskSubmitItem.F_Init(it.Value);
                    m_SubmitItemList.Add(pTaskSubmitItem);
                }

                m_ScrollView.ResetPosition();
                m_Grid.repositionNow = true;
            }
            else
            {
                m_ScrollView.ResetPosition();
                m_Grid.repositionNow = true;
            }

            this.UpdateButton();
        }

        public void F_ValueChange()
        {
            this.UpdateButton();
        }

        /// <summary>
        /// The lit button shows as soon as one selected item is found. Only when none is selected
        /// does the grey button show.
        /// </summary>
        void UpdateButton()
        {
            for (int i = 0; i < m_SubmitItemList.Count; i++)
            {
                if (m_SubmitItemList[i].V_bSel)
                {
                    m_SubmitBtn_a.SetActive(true);
                    m_SubmitBtn_g.SetActive(false);
                    return;
                }
            }
            m_SubmitBtn_a.SetActive(false);
            m_SubmitBtn_g.SetActive(true);
        }

        public void F_Submit()
        {
            List<long> pItemUidList = new List<long>();
            for (int i = 0; i < m_SubmitItemList.Count ; i++)
            {
                if (m_SubmitItemList[i].V_bSel)
                {
                    pItemUidList.Add(m_SubmitItemList[i].V_iItemId);
                }
            }

            // With no selection no request is sent, but the window below still closes.
            if (pItemUidList.Count > 0)
            {
                if (m_bGuildTask)
                {
                    TaskMgr.GetInstance().v_net.F_DeliverDailyTask(TaskMgr.GetInstance().v_model.V_GuildTaskModel, pItemUidList);
                }
                else
                {
                    TaskMgr.GetInstance().v_net.F_DeliverDailyTask(TaskMgr.GetInstance().v_model.V_DailyTaskModel, pItemUidList);
                }
            }

            UIManager.GetInstance().F_CloseWin(EM_WinType.TaskSubmit);
        }
    }
}
