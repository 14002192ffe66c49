/*
 * Shows one row of the welfare hall window and claims its reward. WinWelfareHall calls F_Init with
 * the server entry and a display index. F_Init reads the row's config and gain state, then picks
 * the reward config whose level range contains the player level. F_RefreshReward turns that config
 * into (id, amount) pairs. It picks the senior or normal show string based on either the stored
 * claim type or the window's current toggle. RefreshRewardItem shows those pairs on pooled reward
 * icons. The claim button sends type 2 for the senior claim, once gold checks pass, and type 1 for
 * the normal claim.
 */
using UnityEngine;
using Core.MVC;
using Core.Timer;
using MU.Scence.Battle;
using MU.Manager;
using MU.Scence.Battle.Model;
using System;
using System.Collections.Generic;
using MU.Data.Net;
using MU.Data.Config;
using MU.Define;
using MU.Task;


namespace MU.UI.activity
{
    public class WelfareHallItem : View
    {

        /// <summary>
        /// Values match the server's info.state, which F_Init casts directly to this enum.
        /// </summary>
        private enum EM_GainState
        {
            CanNotGain = 0,

            CanGain = 1,

            HasGain = 2,
        }


        private WinWelfareHall m_Win;

        [SerializeField]
        private UISprite m_Bg1;

        [SerializeField]
        private UISprite m_Bg2;

        [SerializeField]
        private UILabel m_Title;

        [SerializeField]
        private UILabel m_ActiveLabel;
        #region 奖励

        [SerializeField]
        private UITable m_RewardTable;

        [SerializeField]
        private GameObject m_RewardItemTemplate;

        List<WelfareHallRewardItem> rewardList = new List<WelfareHallRewardItem>();

        List<GameObject> rewardObjectList = new List<GameObject>();

        [SerializeField]
        private UIButton m_GainBtn;

        [SerializeField]
        private UISprite m_HasGain;

        [SerializeField]
        private UILabel m_SeniorCostLabel;
        #endregion

        [SerializeField]
        private GameObject m_New;

        int type;

        bool isActive;

        /// <summary>
        /// Kept across F_Init calls on a reused row, so the previous state can be compared with the
        /// new one.
        /// </summary>
        EM_GainState gainState;

        bool isNew;

        /// <summary>
        /// Taken from the reward config in F_RefreshReward, and compared against bound gold in
        /// OnClickGainRewardBtn.
        /// </summary>
        int seniorGoldCost;

        CWelfarehallReward rewardCfg;

        /// <summary>
        /// Id of the pending TimerHeap timer that places the new badge. Zero means none has been
        /// created yet.
        /// </summary>
        uint timer;

        /// <summary>
        /// Claim type recorded by the server; 2 selects the senior show string once the reward is
        /// claimed.
        /// </summary>
        int hasGainType;

        /// <summary>
        /// Amount recorded by the server for a claimed row, shown in place of a computed value for
        /// id 100040.
        /// </summary>
        long hasGainExp;
        protected void Start()
        {
            EventDelegate.Add(m_GainBtn.onClick, OnClickGainRewardBtn);
            m_RewardItemTemplate.SetActive(false);
        }
        protected override void OnDestroy()
        {
            // Removes the badge timer so it cannot fire after the row is gone.
            if (timer > 0)
            {
                TimerHeap.DelTimer(timer);
            }
        }
        /// <summary>
        /// Returns false when the row's config or its level-matched reward config is missing, and
        /// WinWelfareHall then hides the row.
        /// </summary>
        public bool F_Init(WinWelfareHall win,WelfareHallBean info,int index)
        {
            m_Win = win;
            type = info.type;
            hasGainType = info.getRewardType;
            hasGainExp = info.getExp;
            rewardCfg = null;
            CWelfarehall config = DBMgr.GetInstance().V_WelfareHallDB.F_GetWelfareHallInfo(type);
            if (config != null)
            {
                        
                // Alternates the two backgrounds by index parity. The caller skips hidden rows
                // when counting, so the striping stays even.
                m_Bg1.gameObject.SetActive(index %2 == 0);
                m_Bg2.gameObject.SetActive(index % 2 == 1);
                isActive = info.activate == 1;
                // Shows the notice only when a row that was claimable before is now reported as
                // claimed, so the first init of a claimed row stays silent.
                if (gainState == EM_GainState.CanGain && info.state == (int)EM_GainState.HasGain)
                {
                    string msg = Localization.Get("design_welfarehall_getrewardNotice");
                    Core.Panel.UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips,new object[] { msg },false,true);
                }
                 gainState = (EM_GainState)info.state;
                m_GainBtn.gameObject.SetActive(gainState == EM_GainState.CanGain);
                m_HasGain.gameObject.SetActive(gainState == EM_GainState.HasGain);
                m_SeniorCostLabel.gameObject.SetActive(gainState == EM_GainState.CanGain && win.F_IsSeniorGainReward());
                isNew = info.isNew == 1;
                m_Title.text = config.q_name;
                m_ActiveLabel.text = string.Format(Localization.Get("design_welfarehall_score"),config.q_score);
                m_ActiveLabel.UpdateAnchors();
                return InitRewardItem();
            }
            else Debuger.LogError(string.Format("获取配置WelfareHall失败，ID:{0}", type));
            return false;
        }
        private bool InitRewardItem()
        {
            rewardList.Clear();
            int level = BattleMgr.GetInstance().V_UserModel.V_Level;
            // The first config whose [q_level_min, q_level_max] contains the player level wins.
            // For example, at level 55 with ranges 1–50 and 51–60, the second is used.
            List<CWelfarehallReward> configdb = DBMgr.GetInstance().V_WelfareHallDB.F_GetWelfareHallRewardInfoByType(type);
            for (int i = 0; i < configdb.Count; i++)
            {
                if (level >= configdb[i].q_level_min && level <= configdb[i].q_level_max)
                {
                    rewardCfg = configdb[i];
                    break;
                }
            }
            if (rewardCfg != null)
            {
                F_RefreshReward();
                return true;
            }
            else Debuger.LogError(string.Format("获取配置WelfareHallReward失败，FunctionType:{0}", type));
            return false;
        }
        public void F_RefreshReward()
        {
            if (rewardCfg != null)
            {
                int level = BattleMgr.GetInstance().V_UserModel.V_Level;
                // A row that is still claimable is matched again once the player has passed the
                // range's top level. If nothing matches now, rewardCfg becomes null and the method
                // returns before touching the icons.
                if (gainState == EM_GainState.CanGain && level > rewardCfg.q_level_max)
                {
                    rewardCfg = null;
                    List<CWelfarehallReward> configdb = DBMgr.GetInstance().V_WelfareHallDB.F_GetWelfareHallRewardInfoByType(type);
                    for (int i = 0; i < configdb.Count; i++)
                    {
                        if (level >= configdb[i].q_level_min && level <= configdb[i].q_level_max)
                        {
                            rewardCfg = configdb[i];
                            break;
                        }
                    }
                }
            }
            #region 奖励
            if (rewardCfg == null)
            {
                return;
            }
            m_SeniorCostLabel.gameObject.SetActive(gainState == EM_GainState.CanGain && m_Win.F_IsSeniorGainReward());
            seniorGoldCost = rewardCfg.q_seniorsweep_costgold;
            m_SeniorCostLabel.text = seniorGoldCost.ToString();
            long job = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.JOB);
            long level_ = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.LEVEL);
            Data.Config.CCharacter chacacterConfig = DBMgr.GetInstance().V_CCharacterConfigDB.getInfoByLevel((int)job, (int)level_);
            WelfareHallModel model = WelfareHallMgr.GetInstance().V_Model;

            string reward = string.Empty;
            // A claimed row shows what was actually claimed; any other row follows the window's
            // senior/normal toggle.
            if (hasGainType > 0 && gainState == EM_GainState.HasGain)
            {
                reward = hasGainType==2? rewardCfg.q_seniorshow : rewardCfg.q_normalshow;
             
            }
            else
            {
                reward = m_Win.F_IsSeniorGainReward() ? rewardCfg.q_seniorshow : rewardCfg.q_normalshow;
            }
           
            // The reward string holds ';'-separated "id_amount" entries. An entry with fewer than
            // two '_' parts is skipped.
            string[] strs = reward.Split(';');
            List<long[]> vals = new List<long[]>();
            for (int i = 0; i < strs.Length; i++)
            {
                string[] ids = strs[i].Split('_');
                if (ids.Length >= 2)
                {
                    int id = int.Parse(ids[0]);
                    // For id 100040, when q_rexp is set, the listed amount is ignored, and the
                    // value is either the recorded claim amount or a computed one.
                    if (id == 100040 && !string.IsNullOrEmpty(rewardCfg.q_rexp))
                    {
                       
                        if (hasGainExp > 0 && gainState ==EM_GainState.HasGain)
                        {
                            vals.Add(new long[] { id, hasGainExp });
                        }
                        else
                        {
                            // q_rewardcoefficient holds "normal_senior" coefficients, and only the
                            // first '_' part of q_rexp or q_rexp_senior is used. For example, 10 ×
                            // 2 × character q_rexp 500 × (1 + 0.5) gives 15000.
                            string[] constString = rewardCfg.q_rewardcoefficient.Trim().Split('_');
                            int coefficient = m_Win.F_IsSeniorGainReward() ? int.Parse(constString[1]) : int.Parse(constString[0]);
                            string[] values = m_Win.F_IsSeniorGainReward() ? rewardCfg.q_rexp_senior.Trim().Split('_') : rewardCfg.q_rexp.Trim().Split('_');
                            long val = (long)(long.Parse(values[0]) * coefficient * chacacterConfig.q_rexp *(1+model.V_ExpCoefficient));
                            vals.Add(new long[] { id, val });
                        }

                    }
                    else
                    {
                        vals.Add(new long[] { id, long.Parse(ids[1]) });
                    }
                }
            }
            RefreshRewardItem(vals);
            #endregion
        }
        /// <summary>
        /// Reuses pooled icon objects in order and creates more from the template only when the
        /// list is short. Leftover pooled objects are hidden rather than destroyed.
        /// </summary>
        private void RefreshRewardItem(List<long[]> rewards)
        {
            rewardList.Clear();
            int lenObj = rewardObjectList.Count;

            for (int j = 0; j < rewards.Count; j++)
            {
                GameObject go = null;
                if (j < lenObj)
                {
                    go = rewardObjectList[j];
                }
                else
                {
                    go = Instantiate(m_RewardItemTemplate);
                    go.transform.parent = m_RewardTable.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    rewardObjectList.Add(go);
                }

                WelfareHallRewardItem item = go.GetComponent<WelfareHallRewardItem>();
                if (item == null)
                    item = go.gameObject.AddComponent<WelfareHallRewardItem>();
                item.F_Init((int)rewards[j][0], rewards[j][1]);
                rewardList.Add(item);
                rewardObjectList[j].SetActive(true);
            }
            for (int j = rewards.Count; j < rewardObjectList.Count; j++)
            {
                rewardObjectList[j].SetActive(false);
            }
            // Any pending badge timer is removed first, so each row has at most one.
            if (timer > 0)
            {
                TimerHeap.DelTimer(timer);
            }
            timer = TimerHeap.AddTimer(50, 50, () =>
            {
                // The row or its widgets may be destroyed before the timer fires, hence the
                // checks. The badge sits 20 units right of the score label's current width.
                if (this != null && gameObject != null && m_New != null && m_ActiveLabel != null)
                {
                    m_New.transform.localPosition = new Vector3((20 + m_ActiveLabel.width), 0, 0) + m_ActiveLabel.transform.localPosition;
                    m_New.SetActive(isNew);
                }

            }, 3);
            m_RewardTable.repositionNow = true;
        }
        public int F_GetWelfareHallInfoId()
        {
            return type;
        }
        /// <summary>
        /// The senior claim first needs bound gold at least equal to seniorGoldCost; the normal
        /// claim is sent at once as type 1.
        /// </summary>
        private void OnClickGainRewardBtn()
        {
            bool senior = m_Win.F_IsSeniorGainReward();
            if (senior)
            {
                if (BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.BINDGOLD) >= seniorGoldCost)
                {
                    WelfareHallMgr.GetInstance().V_NetLogic.F_ReqWelfareHallRewardInfo(type, 2);
                }
                else
                {
                    // When bound gold is short, a two-button alert shows system message 117076
                    // under remind id 1308. If that remind is already over, the alert is skipped
                    // and DiamondRemind runs directly.
                    MU.Data.Config.CSystemmessage configMsg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(117076);
                    string msgContext = configMsg.q_system_message;
                    int remindId = 1308;
                    if (!TaskMgr.GetInstance().v_model.V_TaskRemind.F_RemindOver(remindId))
                    {
                        Core.Panel.UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (view) =>
                        {
                            SystemTwoAlert t_View = view as SystemTwoAlert;
                            if (t_View != null)
                                t_View.F_Refresh(msgContext, string.Empty, string.Empty, string.Empty, remindId);
                        },
                        (type, b) =>
                        {
                            // Only a yes answer, passed as the first callback argument, goes on to
                            // DiamondRemind.
                            if (b != null && b.Length > 0)
                            {
                                bool isYes = (bool)b[0];
                                if (isYes)
                                {
                                    DiamondRemind();
                                }
                            }
                        }, true, false);
                    }
                    else
                    {
                        DiamondRemind();
                    }
                }
            }
            else
            {
                WelfareHallMgr.GetInstance().V_NetLogic.F_ReqWelfareHallRewardInfo(type, 1);
            }
        }
        private void DiamondRemind()
        {
            //绑定晶钻足够时自动转换
            if (BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD) + BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.BINDGOLD) >= seniorGoldCost)
            {
                WelfareHallMgr.GetInstance().V_NetLogic.F_ReqWelfareHallRewardInfo(type, 2);
            }
            else
            {
                // The combined gold is short, so the buy-gold panel opens instead of sending a
                // claim.
                Core.Panel.UIManager.GetInstance().F_ShowBuyGoldPanel(null, false);
            }
        }
    }
}
