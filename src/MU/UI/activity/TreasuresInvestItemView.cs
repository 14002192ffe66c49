/*
 * Shows one day's reward row of a treasures investment activity. F_Refresh stores the record's day
 * as m_Key, turns its comma-separated reward string into item icons under a grid, then calls
 * F_RefreshState. F_RefreshState looks up the activity model's record for that day and switches on
 * one status mark or a tip label. It can be called alone later to update the marks after the model
 * changes. OnClickGetBtn sends a claim request for m_Key only while the last refreshed state is
 * CanGet.
 */
using UnityEngine;

namespace MU.UI.activity
{
    public class TreasuresInvestItemView : BaseMonoBehaviour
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
        /// Last state written by F_RefreshState; OnClickGetBtn reads it to decide whether a claim
        /// may be requested.
        /// </summary>
        private Define.EM_InvestState m_State;
        /// <summary>
        /// Day taken from the network record. It is the lookup key into the model, the {0} argument
        /// of the tip text and the key sent in the claim request.
        /// </summary>
        private int m_Key;

        /// <summary>
        /// Each comma-separated entry is id_count_bind with an optional fourth job field, e.g.
        /// "1001_5_1" gives an icon for item 1001 with count 5, marked bound. Each call
        /// instantiates fresh icons into the grid.
        /// </summary>
        private void SetItems(string txt)
        {
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }

            string[] temp = txt.Split(',');
            // Player job is read once per call and compared against every entry's job field.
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
                // Only entries with at least four fields are filtered: "1001_5_1_x" is skipped
                // when IsFitJob("x", job) returns false.
                if (itemSize > 3 && !MU.Common.UtilJob.IsFitJob(itemStr[3], job))
                {
                    isFitJob = true;
                }

                if (isFitJob)
                {
                    continue;
                }

                // Any third field above zero marks the item bound, so "1001_5_0" is unbound.
                bool isBind = int.Parse(itemStr[2]) > 0 ? true : false;



                GameObject go = GameObject.Instantiate(m_ItemPrefab);
                if (null != go)
                {
                    go.SetActive(true);
                    // Scale and position are reset after reparenting, because assigning
                    // transform.parent keeps the world transform and would leave the icon offset
                    // or scaled.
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
                    }
                }


            }


            // Runs once after all icons are added so the grid lays them out together.
            m_Grid.Reposition();
        }



        public void F_Refresh(Data.Net.InvMonthGoodInfo data)
        {
            // m_Key must be set before F_RefreshState, which looks up the model record by it.
            m_Key = data.day;
            SetItems(data.rewards);
            F_RefreshState();            
        }

        public void F_RefreshState()
        {
            bool isHasFit = Scence.Battle.ActivityMgr.GetInstance().V_Model.V_HasTreasuresInvest;
            Data.Net.InvMonthGoodInfo info = Scence.Battle.ActivityMgr.GetInstance().V_Model.F_GetTreasuresInvestInfo(m_Key);
            if (info != null)
            {
                // This mark is reserved for the case where the model has no record for the day, so
                // it is hidden whenever one exists.
                m_CanNotGetMark.SetActive(false);
                // The record's int status is cast directly; a value matching none of the four
                // cases leaves the marks as they were.
                m_State = (Define.EM_InvestState)info.status;
                switch (m_State)
                {
                    case Define.EM_InvestState.HasGet:
                        {
                            m_HasGetMark.SetActive(true);
                            m_CanGetMark.SetActive(false);
                            m_MissMark.SetActive(false);
                            m_TipLabel.gameObject.SetActive(false);
                            break;
                        }
                    case Define.EM_InvestState.CanGet:
                        {
                            m_HasGetMark.SetActive(false);
                            m_CanGetMark.SetActive(true);
                            m_MissMark.SetActive(false);
                            m_TipLabel.gameObject.SetActive(false);
                            break;
                        }

                    case Define.EM_InvestState.CanNotGet:
                        {
                            m_HasGetMark.SetActive(false);
                            m_CanGetMark.SetActive(false);
                            m_MissMark.SetActive(true);
                            m_TipLabel.gameObject.SetActive(false);
                            break;
                        }
                    // StepGet shows the tip label instead of a mark. V_HasTreasuresInvest chooses
                    // between two localized formats, and both receive the day as {0}.
                    case Define.EM_InvestState.StepGet:
                        {
                            m_TipLabel.gameObject.SetActive(true);
                            string tempStr = isHasFit ? Localization.Get("design_treasure_desc2") : Localization.Get("design_treasure_desc1");
                            m_TipLabel.text = string.Format(tempStr, m_Key);
                            m_HasGetMark.SetActive(false);
                            m_CanGetMark.SetActive(false);
                            m_MissMark.SetActive(false);
                            break;
                        }
                }
            }
            else
            {
                // A missing record is treated as CanNotGet, so clicking does nothing.
                m_State = Define.EM_InvestState.CanNotGet;
                m_HasGetMark.SetActive(false);
                m_CanGetMark.SetActive(false);
                m_CanNotGetMark.SetActive(true);
                m_MissMark.SetActive(false);
                m_TipLabel.gameObject.SetActive(false);
            }
        }



        public void OnClickGetBtn()
        {
            if (m_State == Define.EM_InvestState.CanGet)
            {
                Scence.Battle.ActivityMgr.GetInstance().V_NetLogic.F_ReqGetTreasuresInvestReward(m_Key);
            }
        }
    }
}
