/*
 * Shows one row of a VIP investment activity, built from a config record. F_Refresh stores the
 * config's day and id, and fills item icons from its semicolon-separated reward string. It writes
 * the tip text once from the config and the activity's UI type, then calls F_RefreshState. Icons
 * are pooled in m_ItemList: they are hidden, then reused by entry index, and new ones are
 * instantiated only when the pool is too short. The model record is found by m_Day, but the claim
 * request sends m_ID, so F_Refresh must run before F_RefreshState or OnClickGetBtn mean anything.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MU.UI.activity
{
    public class VIPInvestItemView : BaseMonoBehaviour
    {
        [SerializeField]
        private UIGrid m_Grid;

        [SerializeField]
        private GameObject m_ItemPrefab;

        [SerializeField]
        private GameObject m_HasGetMark;

        [SerializeField]
        private GameObject m_CanGetMark;

        [SerializeField]
        private GameObject m_CanNotGetMark;

        [SerializeField]
        private GameObject m_MissMark;


        [SerializeField]
        private UILabel m_TipLabel;


        /// <summary>
        /// Written by F_RefreshState; OnClickGetBtn requests a claim only while this is CanGet.
        /// </summary>
        private Define.EM_InvestState m_State;
        /// <summary>
        /// The config's q_circle_date. It is the lookup key into the activity model and the {1}
        /// argument of the tip text.
        /// </summary>
        private int m_Day;
        /// <summary>
        /// The config's q_id, which is what the claim request sends.
        /// </summary>
        private int m_ID;

        /// <summary>
        /// Icons created so far. They are kept across refreshes so later calls reuse them instead
        /// of instantiating again.
        /// </summary>
        private List<Base.ItemIconBase> m_ItemList = new List<Base.ItemIconBase>();
        /// <summary>
        /// Deactivates every pooled icon, so icons left over from an earlier, longer reward list do
        /// not stay visible. SetItems reactivates only those it fills.
        /// </summary>
        private void HideAllItems()
        {
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                m_ItemList[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Entries are separated by ';' and each reads id_count_bind with an optional fourth job
        /// field. For example, "2001_3_0;2002_1_1" fills two icons, and the second is marked bound.
        /// Entries whose job field fails UtilJob.IsFitJob for the player's job are skipped.
        /// </summary>
        private void SetItems(string txt)
        {

            HideAllItems();
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }

            string[] temp = txt.Split(';');
            int job = Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Job;
            for (int i = 0; i < temp.Length; i++)
            {
                if (string.IsNullOrEmpty(temp[i]))
                {
                    continue;
                }

                string[] itemStr = temp[i].Split('_');
                int itemSize = itemStr.Length;
                if (itemSize < 1)
                {
                    return;
                }
                int itemId = int.Parse(itemStr[0]);

                bool isFitJob = false;
                // Only entries with four or more fields are checked against the job; shorter ones
                // are always shown.
                if (itemSize > 3 && !MU.Common.UtilJob.IsFitJob(itemStr[3], job))
                {
                    isFitJob = true;
                }

                if (isFitJob)
                {
                    continue;
                }

                // A third field above zero marks the item bound.
                bool isBind = int.Parse(itemStr[2]) > 0 ? true : false;

                // The entry index picks the pooled icon. With 2 pooled icons and 3 entries, icons
                // 0 and 1 are refreshed in place and a third is instantiated.
                if (i < m_ItemList.Count)
                {
                    m_ItemList[i].gameObject.SetActive(true);
                    m_ItemList[i].F_Refresh(itemId);
                    if (itemSize > 1)
                    {
                        m_ItemList[i].F_SetNum(int.Parse(itemStr[1]));
                    }
                    m_ItemList[i].F_SetBind(isBind);
                }
                else
                {
                    GameObject go = GameObject.Instantiate(m_ItemPrefab);
                    if (null != go)
                    {
                        go.SetActive(true);
                        // Scale and position are reset after reparenting, because assigning
                        // transform.parent keeps the world transform.
                        go.transform.parent = m_Grid.transform;
                        go.transform.localScale = Vector3.one;
                        go.transform.localPosition = Vector3.zero;
                        Base.ItemIconBase itemIcon = go.GetComponent<Base.ItemIconBase>();
                        if (null != itemIcon)
                        {
                            itemIcon.F_Refresh(itemId);
                            if (itemSize > 1)
                            {
                                itemIcon.F_SetNum(int.Parse(itemStr[1]));
                            }
                            itemIcon.F_SetBind(isBind);
                            // Only objects that carry an ItemIconBase join the pool.
                            m_ItemList.Add(itemIcon);
                        }
                    }
                }
            }
            // Lays out the grid once, after all icons are filled or created.
            m_Grid.Reposition();
        }



        public void F_Refresh(MU.Data.Config.CVipInvest cfg)
        {
            // A null config returns early, leaving the previous icons, text and state untouched.
            if (cfg == null)
            {
                return;
            }
            m_Day = cfg.q_circle_date;
            m_ID = cfg.q_id;
            SetItems(cfg.q_reward);


            // V_VIPInvestType 0 selects the desc_1 format and any other value selects desc_2. Both
            // are formatted with q_circle_round as {0} and the day as {1}.
            bool isNewUI = Scence.Battle.ActivityMgr.GetInstance().V_Model.V_VIPInvestType == 0 ? false : true;
            string tempStr = isNewUI ? Localization.Get("design_vipinvest_desc_2") : Localization.Get("design_vipinvest_desc_1");
            m_TipLabel.text = string.Format(tempStr, cfg.q_circle_round, m_Day);

            F_RefreshState();
        }

        public void F_RefreshState()
        {
            // The record is looked up by day, not by m_ID. Every case below sets all four marks
            // explicitly.
            Data.Net.InvestVipExaltedInfo info = Scence.Battle.ActivityMgr.GetInstance().V_Model.F_GetVIPInvestInfo(m_Day);
            if (info != null)
            {
                m_State = (Define.EM_InvestState)info.status;
                switch (m_State)
                {
                    case Define.EM_InvestState.HasGet:
                        {
                            m_HasGetMark.SetActive(true);
                            m_CanGetMark.SetActive(false);
                            m_MissMark.SetActive(false);
                            m_CanNotGetMark.SetActive(false);
                            break;
                        }
                    case Define.EM_InvestState.CanGet:
                        {
                            m_HasGetMark.SetActive(false);
                            m_CanGetMark.SetActive(true);
                            m_MissMark.SetActive(false);
                            m_CanNotGetMark.SetActive(false);
                            break;
                        }

                    case Define.EM_InvestState.CanNotGet:
                        {
                            m_HasGetMark.SetActive(false);
                            m_CanGetMark.SetActive(false);
                            // Unlike the missing-record branch, a record with status CanNotGet
                            // also shows this mark. StepGet below shows the miss mark instead.
                            m_CanNotGetMark.SetActive(true);
                            m_MissMark.SetActive(false);
                            break;
                        }
                    case Define.EM_InvestState.StepGet:
                        {
                            m_HasGetMark.SetActive(false);
                            m_CanGetMark.SetActive(false);
                            m_CanNotGetMark.SetActive(false);
                            m_MissMark.SetActive(true);
                            break;
                        }
                }
            }
            else
            {
                // With no record the row is treated as CanNotGet, so OnClickGetBtn sends nothing.
                m_State = Define.EM_InvestState.CanNotGet;
                m_HasGetMark.SetActive(false);
                m_CanGetMark.SetActive(false);
                m_CanNotGetMark.SetActive(true);
                m_MissMark.SetActive(false);
            }
        }



        public void OnClickGetBtn()
        {
            if (m_State == Define.EM_InvestState.CanGet)
            {
                Scence.Battle.ActivityMgr.GetInstance().V_NetLogic.F_ReqGetVIPInvestReward(m_ID);
            }
        }
    }
}
