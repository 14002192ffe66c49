/*
 * Fills one row of an investment reward list. F_Refresh first resets the row to the cannot-claim
 * look, then reads the player's invest record for the row's level. It fills the amount label,
 * state marks and optional next-amount box according to whether a record exists, whether the row's
 * amount is the player's chosen amount, and the record's status. F_RefreshState later updates only
 * the chosen amount's row. OnClickGetBtn sends a claim request when the last read state allows it.
 */
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.activity
{

    public class GoldInvestItemView:BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_NameLabel;

        [SerializeField]
        private UILabel m_NumLabel;

        [SerializeField]
        private UILabel m_TipLabel;

        [SerializeField]
        private GameObject m_HasGetMark;

        [SerializeField]
        private GameObject m_CanGetMark;

        [SerializeField]
        private GameObject m_CanNotGetMark;

        [SerializeField]
        private UILabel m_NextNumLabel;

        [SerializeField]
        private GameObject m_NextObj;

        private int m_InvestNum;

        private int m_Lv;

        /// <summary>
        /// 是否可领取
        /// </summary>
        private EM_InvestState m_State;

        /// <summary>
        /// 刷新
        /// </summary>
        public void F_Refresh(CInvest cfg)
        {
            if (cfg == null)
            {
                return;
            }
            m_InvestNum = cfg.q_diamond;
            m_Lv = cfg.q_level;
            m_NameLabel.text = cfg.q_describe.Replace(m_Lv.ToString(), MU.Common.Util.F_ChageToSoulLevelSt(m_Lv));
            m_TipLabel.text = cfg.q_tips;
            m_TipLabel.gameObject.SetActive(false);
            m_HasGetMark.SetActive(false);
            m_CanGetMark.SetActive(false);
            m_CanNotGetMark.SetActive(true);
            m_NextObj.SetActive(false);
            var info = ActivityMgr.GetInstance().V_Model.F_GetInvestInfo(m_Lv);
            if (info != null)
            {
                //可领取
                m_TipLabel.gameObject.SetActive(true);
                // The record's status is kept in m_State so OnClickGetBtn can decide later without
                // rereading the model.
                m_State = (EM_InvestState)info.status;
                var num = ActivityMgr.GetInstance().V_Model.V_InvestGold;
                // Only the row matching the player's chosen amount shows claim marks; other rows
                // show a comparison against the chosen one.
                if (m_InvestNum == num)
                {
                    //和当前所选的选项相同
                    switch (m_State)
                    {
                        case EM_InvestState.HasGet:
                            //已领取
                            m_NumLabel.text = "0";
                            m_HasGetMark.SetActive(true);
                            m_CanGetMark.SetActive(false);
                            m_CanNotGetMark.SetActive(false);
                            break;
                        case EM_InvestState.CanGet:
                        case EM_InvestState.StepGet:
                            //可领取
                            m_HasGetMark.SetActive(false);
                            m_CanGetMark.SetActive(true);
                            m_CanNotGetMark.SetActive(false);
                            m_NumLabel.text = info.reward.ToString();
                            break;
                        default:
                            m_NumLabel.text = info.reward.ToString();
                            break;
                    }
                }
                else
                {
                    var nextNum = 0;
                    // Status 2: the next box shows what this row pays beyond the reward already
                    // recorded; for example, rate 500 and reward 200 give 300.
                    if (info.status == 2)
                    {
                        //可领取
                        nextNum = cfg.q_reward_rate - info.reward;
                        m_NumLabel.text = "0";
                    }
                    else if (info.status == 3)
                    {
                        //领取比例
                        var goldNumList = DBMgr.GetInstance().V_ActivityConfigDB.F_GetAllInvestNums();
                        // Status 3 compares against the tier just below the chosen amount. With
                        // amounts [100, 200, 500] and 200 chosen, index becomes 0 and the 100
                        // tier's rate at this level is subtracted. A chosen amount first in the
                        // list gives -1 and leaves the next value at 0; one missing from the list
                        // keeps index 0.
                        var index = 0;
                        for (int i = 0; i < goldNumList.Count; i++)
                        {
                            if (goldNumList[i] == num)
                            {
                                index = i - 1;
                            }
                        }
                        if (index >= 0)
                        {
                            var lastConfig = DBMgr.GetInstance().V_ActivityConfigDB.F_GetInvestInfo(goldNumList[index], m_Lv);
                            if (lastConfig != null)
                            {
                                var lastRewardRate = lastConfig.q_reward_rate;
                                nextNum = cfg.q_reward_rate - lastRewardRate;
                            }
                        }
                        m_NumLabel.text = info.reward.ToString();
                    }
                    else
                    {
                        //不可领取
                        var lastcfg = DBMgr.GetInstance().V_ActivityConfigDB.F_GetInvestInfo(ActivityMgr.GetInstance().V_Model.V_InvestGold, m_Lv);
                        // Other statuses show the chosen amount's rate at this level, with this
                        // row's full rate as the next value. Without that config the label keeps
                        // its previous text and the next box shows 0.
                        if (lastcfg != null)
                        {
                            var lastRewardRate = lastcfg.q_reward_rate;
                            nextNum = cfg.q_reward_rate;
                            m_NumLabel.text = lastRewardRate.ToString();
                        }
                    }
                    SetNextNum(nextNum);
                }
            }
            else
            {
                //默认情况
                var lastcfg = DBMgr.GetInstance().V_ActivityConfigDB.F_GetInvestInfo(ActivityMgr.GetInstance().V_Model.V_InvestGold, m_Lv);
                // With no record, the chosen amount's rate for this level is shown, with this
                // row's rate as the next value. If no config matches the chosen amount, the row's
                // own rate is shown and the next box stays hidden.
                if (lastcfg != null)
                {
                    var lastRewardRate = lastcfg.q_reward_rate;
                    var nextNum = cfg.q_reward_rate;
                    m_NumLabel.text = lastRewardRate.ToString();
                    SetNextNum(nextNum);
                }
                else
                {
                    m_NumLabel.text = cfg.q_reward_rate.ToString();
                }
            }
        }

        private void SetNextNum(int num)
        {
            m_NextNumLabel.text = num.ToString();
            m_NextObj.SetActive(true);
        }

        public void F_RefreshState()
        {
            // Only the chosen amount's row changes. Marks are set only for the listed states, so
            // the default case keeps whatever marks were showing.
            if (ActivityMgr.GetInstance().V_Model.V_InvestGold == m_InvestNum)
            {
                var info = ActivityMgr.GetInstance().V_Model.F_GetInvestInfo(m_Lv);
                if (info != null)
                {
                    m_State = (EM_InvestState)info.status;
                    switch (m_State)
                    {
                        case EM_InvestState.HasGet:
                            //已领取
                            m_NumLabel.text = "0";
                            m_HasGetMark.SetActive(true);
                            m_CanGetMark.SetActive(false);
                            m_CanNotGetMark.SetActive(false);
                            break;
                        case EM_InvestState.CanGet:
                        case EM_InvestState.StepGet:
                            //可领取
                            m_HasGetMark.SetActive(false);
                            m_CanGetMark.SetActive(true);
                            m_CanNotGetMark.SetActive(false);
                            m_NumLabel.text = info.reward.ToString();
                            break;
                        default:
                            m_NumLabel.text = info.reward.ToString();
                            break;
                    }
                }
            }
        }

        public void OnClickGetBtn()
        {
            // m_State holds the status from the last refresh that found a record; before any such
            // refresh it is the enum's zero value.
            if (m_State == EM_InvestState.CanGet || m_State == EM_InvestState.StepGet)
            {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqGetInvestReward(m_Lv);
            }
        }
    }
}
