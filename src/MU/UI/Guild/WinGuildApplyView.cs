/*
 * Shows the guild's pending join applications as a list of item objects cloned from a template
 * under a grid, and lets the user refuse or approve all of them at once. Awake registers for the
 * guild model's approve-apply message. Both Start and that message call F_Refresh, which reads the
 * model's current application list and reuses, creates or destroys item objects until their count
 * matches it. The bulk actions send one network request per application, empty the model's list
 * and destroy every item object, so the view and the model agree until the next refresh.
 */
using System;
using Core.Panel;
using UnityEngine;
using System.Collections.Generic;
using MU.Data.Net;
using MU.Define;
using MU.Guild;

namespace MU.UI.Guild
{
    public class WinGuildApplyView : BaseWindow
    {
        [SerializeField]
        private UIScrollView m_ScrollView;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GameObject m_UpPage;
        [SerializeField]
        private GameObject m_DownPage;
        //申请Itme
        [SerializeField]
        private GameObject m_GuildApplyItemObj;

        /// <summary>
        /// Item objects currently under the grid, kept in the same order as the model's application
        /// list, so after F_Refresh index i shows application i.
        /// </summary>
        List<GameObject> m_ApplyItemList = new List<GameObject>();

        protected override void Awake()
        {
            base.Awake();
            Init(GuildMgr.GetInstance().v_model);

            BindModel(EM_GuildModelMsg.ResApproveApplyMessage, ResApproveApply);
        }

        protected override void Start()
        {
            base.Start();
            F_Init();
            F_Refresh();
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public void F_Init()
        {

        }
        /// <summary>
        /// 响应
        /// </summary>
        /// <param name="p"></param>
        void ResApproveApply(params object[] p)
        {
            // The message arguments are ignored; the view always rereads the whole list from the
            // model.
            this.F_Refresh();
        }

        /// <summary>
        /// Matches item objects to the model list by position: existing objects are reinitialised,
        /// missing ones are instantiated, and surplus ones are destroyed. With 5 objects and 3
        /// applications, objects 0 to 2 are reinitialised and objects 3 and 4 are destroyed. With 2
        /// objects and 4 applications, two new objects named Item2 and Item3 are added.
        /// </summary>
        public void F_Refresh()
        {
           ResApproveApplyMessage pApplys= MU.Guild.GuildMgr.GetInstance().v_model.V_ApplyList;
           if (pApplys != null)
           {
              
               for (int i = 0; i < pApplys.applyList.Count; i++)
               {
                   if (i < m_ApplyItemList.Count)
                   {
                       GuildApplyItem pItem = m_ApplyItemList[i].GetComponent<GuildApplyItem>();
                       pItem.F_Init(pApplys.applyList[i]);
                   }
                   else
                   {    // 创建一个新的member
                       GameObject pNewObj = GameObject.Instantiate(m_GuildApplyItemObj);
                       pNewObj.name = "Item" + i;
                       pNewObj.SetActive(true);
                       Transform pNewTransform = pNewObj.transform;
                       // The clone is parented to the grid with its local transform reset, so the
                       // grid's reposition step can lay it out.
                       pNewTransform.parent = m_Grid.transform;
                       pNewTransform.localPosition = Vector3.zero;
                       pNewTransform.localScale = Vector3.one;
                       pNewTransform.localRotation = Quaternion.identity;
                       GuildApplyItem pNewItem = pNewObj.GetComponent<GuildApplyItem>();
                       pNewItem.F_Init(pApplys.applyList[i]);
                       // Only newly created items are given the scroll view; reused items keep the
                       // one set when they were created.
                       pNewItem.F_SetScrollView(m_ScrollView);
                       m_ApplyItemList.Add(pNewObj);
                   }
               }
               //移除掉比较删掉项
               if (pApplys.applyList.Count < m_ApplyItemList.Count)
               {
                   // Surplus objects are collected first and removed afterwards, because removing
                   // from m_ApplyItemList while looping over its tail indices would shift the
                   // positions still being read.
                   List<GameObject> pDestroyList = new List<GameObject>();
                   for (int i = pApplys.applyList.Count; i < m_ApplyItemList.Count; i++)
                   {
                       pDestroyList.Add(m_ApplyItemList[i]);
                   }

                   for (int i = 0; i < pDestroyList.Count; i++)
                   {
                       m_ApplyItemList.Remove(pDestroyList[i]);
                       GameObject.Destroy(pDestroyList[i]);
                   }

                   pDestroyList.Clear();
               }

               // Once the set of items changes, the scroll position is reset and the grid is
               // flagged to lay out its children again.
               m_ScrollView.ResetPosition();
               m_Grid.repositionNow = true;
           }
           else
           {
               // With no application list in the model, every item object is destroyed.
               this.F_Clear();
               m_ScrollView.ResetPosition();
               m_Grid.repositionNow = true;
           }
        }

        public void F_Clear()
        {
            for (int i = 0; i < m_ApplyItemList.Count; i++)
            {
                GameObject.Destroy(m_ApplyItemList[i]);
            }

            m_ApplyItemList.Clear();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.GuildApply;
        }
        /// <summary>
        /// 拒绝全部
        /// </summary>
        public void F_RefuseAll()
        {
            if (m_ApplyItemList.Count > 0)
            {
                //只要有数量就拒绝 不管list是否为空 需注意
                ResApproveApplyMessage pApplys = GuildMgr.GetInstance().v_model.V_ApplyList;
                if(pApplys !=null && pApplys.applyList.Count>0)
                {
                    for (int i = 0; i < pApplys.applyList.Count; i++)
                    {
                        // Sends one request per application with 0 as the second argument;
                        // F_AgreeAll sends 1 in this position.
                        GuildMgr.GetInstance().v_net.F_ReqProcessApplyMessage(pApplys.applyList[i].applyId, 0);
                    }
                    // The model list is emptied locally right after sending, without waiting for
                    // replies, and the model's point state is then recalculated.
                    pApplys.applyList.Clear();
                    MU.Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
                }

                for (int i = 0; i < m_ApplyItemList.Count; i++)
                {
                    GameObject.Destroy(m_ApplyItemList[i].gameObject);
                }

                m_ApplyItemList.Clear();
                
                
            }
        }
        /// <summary>
        /// 同意全部
        /// </summary>
        public void F_AgreeAll()
        {
            if (m_ApplyItemList.Count > 0)
            {//只要有数量就允许 不管list是否为空 需注意
                ResApproveApplyMessage pApplys = GuildMgr.GetInstance().v_model.V_ApplyList;
                if (pApplys != null && pApplys.applyList.Count > 0)
                {
                    for (int i = 0; i < pApplys.applyList.Count; i++)
                    {
                        // This is the same flow as F_RefuseAll, except that 1 is passed for each
                        // application instead of 0.
                        GuildMgr.GetInstance().v_net.F_ReqProcessApplyMessage(pApplys.applyList[i].applyId, 1);
                    }
                    pApplys.applyList.Clear();
                    MU.Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
                }

                for (int i = 0; i < m_ApplyItemList.Count; i++)
                {
                    GameObject.Destroy(m_ApplyItemList[i].gameObject);
                }
                m_ApplyItemList.Clear();
            }
        }
    }
}
