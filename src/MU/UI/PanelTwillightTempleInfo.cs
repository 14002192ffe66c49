/*
 * Drives the in-dungeon info panel for a temple run. It shows the dungeon's name and description,
 * a server-time countdown, the current evaluation tier with a per-round challenge countdown, round
 * notices and the current bonus percentage. Awake builds a lookup of tier titles from a global
 * config string. F_Refresh loads the dungeon config and starts the overall countdown, while
 * F_RefreshTip takes each server info message and updates the tier, the challenge timer and the
 * round tip. The two countdowns run on separate TimerHeap ids, kept in m_Timer and
 * m_ChallengTimer, and OnDestroy removes both together with the model binding made in Start.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Define;
using MU.Manager;
using Core.Panel;
using MU.Data.Config;
using MU.Common;
using Core.Sound;
using MU.Tool;
using Core.Timer;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using System;
using MU.Data.Net;

namespace MU.UI
{
    public class PanelTwillightTempleInfo : BaseTabPanel
    {
        [SerializeField]
        private UILabel m_TitleLabel;

        [SerializeField]
        private UILabel m_TargetLabel;

        [SerializeField]
        private UILabel m_DescLabel;

        [SerializeField]
        private UILabel m_CDLabel;

        [SerializeField]
        private UILabel m_EvaluatLabel;

        [SerializeField]
        private UILabel m_EvaluatTipLabel;

        [SerializeField]
        private UILabel m_RoundLabel;

        [SerializeField]
        private UILabel m_difficultyLabel;

        [SerializeField]
        private GameObject m_EvaEff;

        [SerializeField]
        private UILabel m_RoundTipsLabel;

        [SerializeField]
        private UILabel m_BonusLabel;


        /// <summary>
        /// Dungeon config loaded by F_Refresh; it stays null until a refresh finds a config for the
        /// message's module id.
        /// </summary>
        CDungeonBase m_Cfg;
        Vector3 fromPos = new Vector3(1500, -21, 0);
        Vector3 endPos = new Vector3(69, -21, 0);
        Vector3 midPos = new Vector3(Screen.width / 2 + 90, -21, 0);
        Vector3 fromScale = Vector3.one * 1.5f;
        uint m_Timer;
        /// <summary>
        /// Absolute deadline in server time, computed in F_Refresh; OnTimer shows its difference to
        /// the current server time.
        /// </summary>
        int m_CDTime;
        /// <summary>
        /// Evaluation tier number to title, filled once in Awake and read by F_RefreshTip.
        /// </summary>
        Dictionary<int, string> evaDict = new Dictionary<int, string>();
        string m_EvaTitle = string.Empty;
        string m_NextEvaTitle = string.Empty;
        int m_CurAppraise;
        CGlobal evaDescCfg;
        /// <summary>
        /// Starts at -1 so the first message reaching F_RefreshTip counts as a change of tier.
        /// </summary>
        int m_CurEvaluate = -1;
        string m_BossName = string.Empty;

        protected override void Awake()
        {
            base.Awake();
            evaDescCfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1000);
            if (evaDescCfg != null)
            {
                // The config string is a ';'-separated list of 'number_title' pairs, so for
                // example '3_A;2_B' gives {3:A, 2:B}. int.Parse throws on a non-numeric number
                // part, and an entry without '_' throws when r[1] is read.
                var arr = evaDescCfg.q_string_value.Split(';');
                for (int i = 0; i < arr.Length; i++)
                {
                    var r = arr[i].Split('_');
                    var appraise = int.Parse(r[0]);
                    // When a number repeats, the first title is kept.
                    if (!evaDict.ContainsKey(appraise))
                    {
                        evaDict.Add(appraise, r[1]);
                    }
                }
            }
        }

        void Start()
        {
            Init(MU.Scence.Battle.DungeonMgr.GetInstance().V_Model);
            // RefreshBonus is bound to encourage-count updates and also run once here, so the
            // label is filled before any event arrives.
            BindModel(EM_DungeonEventType.UpdateTwEncourageNum, RefreshBonus);
            RefreshBonus();
        }

        override protected void OnDestroy()
        {
            ClearTimer();
            DelChallengeTimer();
            UnBindModel(EM_DungeonEventType.UpdateTwEncourageNum, RefreshBonus);
            base.OnDestroy();
        }

        void RefreshBonus(params object[] args)
        {
            float bonusPer = MU.Scence.Battle.DungeonMgr.GetInstance().V_Model.F_GetBonusPer();
            int bonus = 0;
            // The bonus is a multiplier: 1.25 gives round((1.25 - 1) * 100) = 25%. A value of
            // exactly 0 is treated as no bonus and shows 0% instead of -100%.
            if (bonusPer != 0.0f)
            {
                bonus = Mathf.RoundToInt((bonusPer - 1.0f) * 100);
            }

            m_BonusLabel.text = bonus + "%";
        }

        void ShowRoundTip(TempleBean pInfo)
        {
            // Clamped to at least 1 only for the numeral in the next-round text; the rounds label
            // below still shows the raw value.
            var rounds = pInfo.rounds <= 0 ? 1 : pInfo.rounds;
            m_RoundTipsLabel.gameObject.SetActive(true);
            m_RoundLabel.text = string.Format(Localization.Get("design_Twilight_desc21"), pInfo.rounds, pInfo.maxRounds);
            if (pInfo.rounds >= pInfo.maxRounds)
            {
                m_RoundTipsLabel.text = Localization.Get("design_Twilight_desc12");
            }
            else
            {
                m_RoundTipsLabel.text = string.Format(Localization.Get("design_Twilight_desc11"), Util.F_Num2CNString(rounds));
            }
            // Cancelling first restarts the delay, so the tip hides 3 seconds after the latest
            // round change.
            CancelInvoke("HideRoundTips");
            Invoke("HideRoundTips", 3f);
        }

        void HideRoundTips()
        {
            CancelInvoke("HideRoundTips");
            m_RoundTipsLabel.gameObject.SetActive(false);
        }

        void OnTimer()
        {
            // Stops once the deadline has passed; at exactly zero the label still shows a zero
            // time for that tick.
            if (m_CDTime - BattleMgr.V_ServerTime < 0)
            {
                ClearTimer();
                return;
            }

            m_CDLabel.text = Util.F_Time2CNString(m_CDTime - BattleMgr.V_ServerTime);
        }

        void ClearTimer()
        {
            Core.Timer.TimerHeap.DelTimer(m_Timer);
            // Clearing also blanks the countdown label, so its text disappears when the countdown
            // ends or is replaced.
            m_CDLabel.text = string.Empty;
            m_Timer = 0;
        }

        public void F_Refresh(TempleBean info)
        {
            if (info == null) return;
            m_Cfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(info.moduleId);
            if (m_Cfg == null) return;
            m_TitleLabel.text = m_Cfg.q_name;

            m_DescLabel.text = m_Cfg.q_complete_describe.Replace("\\n", "\n");

            // endTime is treated as time remaining: with endTime 120 and server time 1000 the
            // deadline is 1120. The check below then holds exactly when endTime is positive, so a
            // zero or negative endTime starts no timer.
            m_CDTime = info.endTime + BattleMgr.V_ServerTime;
            if (m_CDTime - BattleMgr.V_ServerTime > 0)
            {
                // Any existing countdown is removed first, so m_Timer holds at most one registered
                // OnTimer tick.
                if (m_Timer != 0) ClearTimer();
                m_Timer = Core.Timer.TimerHeap.AddTimer(0, 1000, OnTimer);
            }
        }

        void SetBossInfo()
        {
            if (m_Cfg != null)
            {
                int monsterId = 0;
                if (Int32.TryParse(m_Cfg.q_complete_target, out monsterId))
                {
                    var cfg = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(monsterId, EM_MonsterType.None);
                    if (cfg != null)
                    {
                        m_BossName = cfg.q_name;
                    }
                }
            }
        }

        void RefreshBossRank()
        {
            m_TargetLabel.text = Localization.Get("design_Twilight_desc23") + m_EvaTitle;
        }

        void F_ShowBossBreakEff()
        {
            string[] arrDesc = m_Cfg.q_evaluate_desc.Split(';');
            int idx = m_CurAppraise;
        }

        public void F_RefreshTip(ResTempleInfoMessage msg)
        {
            // Tier changes are detected against m_CurEvaluate; the title lookup throws
            // KeyNotFoundException if the tier has no entry in evaDict.
            if (m_CurEvaluate != msg.bean.appraise)
            {
                m_CurEvaluate = msg.bean.appraise;
                m_EvaTitle = evaDict[m_CurEvaluate];
                // The next tier is one number lower. If it has no title, m_NextEvaTitle keeps its
                // previous value, which ChallengeTimer appends to its text.
                var nextEvaAppraise = m_CurEvaluate - 1;
                if (evaDict.ContainsKey(nextEvaAppraise))
                {
                    m_NextEvaTitle = evaDict[nextEvaAppraise];
                }
                RefreshBossRank();
            }
            // Branch order matters: the last round wins over tier 1, and both stop the challenge
            // countdown. Only otherwise is the countdown restarted with the round's time limit.
            if (msg.bean.rounds == msg.bean.maxRounds)
            {
                DelChallengeTimer();
                m_EvaluatTipLabel.text = Localization.Get("design_Twilight_desc10");
            }
            else if (msg.bean.appraise == 1)
            {
                DelChallengeTimer();
                m_EvaluatTipLabel.text = Localization.Get("design_Twilight_desc24");
            }
            else
            {
                curRoundChallengeTime = msg.bean.roundTimeLimit;
                // The old challenge timer is deleted before a new one is added, so repeated
                // messages never leave two ChallengeTimer ticks running.
                if (m_ChallengTimer != 0)
                {
                    TimerHeap.DelTimer(m_ChallengTimer);
                }
                m_ChallengTimer = TimerHeap.AddTimer(0u, 1000, ChallengeTimer);
            }
            // m_CurRound starts at 0, so a message with rounds 0 shows no round tip.
            if (m_CurRound != msg.bean.rounds)
            {
                m_CurRound = msg.bean.rounds;
                ShowRoundTip(msg.bean);
            }
            // The countdown and evaluation-tip containers stay hidden while rounds is 0.
            m_CDLabel.transform.parent.gameObject.SetActive(msg.bean.rounds != 0);
            m_EvaluatTipLabel.transform.parent.gameObject.SetActive(msg.bean.rounds != 0);
        }

        int curRoundChallengeTime = 0;
        uint m_ChallengTimer = 0;
        int m_CurRound = 0;

        void ChallengeTimer()
        {
            // Each call subtracts one before the check, so a limit of 30 shows 29 first. When the
            // count reaches 0 the timer is deleted and the expiry text is shown instead.
            curRoundChallengeTime--;
            if (curRoundChallengeTime <= 0 && m_ChallengTimer != 0)
            {
                DelChallengeTimer();
                m_EvaluatTipLabel.text = Localization.Get("design_Twilight_desc9").Replace("\\n", "\n");
                return;
            }
            m_EvaluatTipLabel.text = string.Format(Localization.Get("design_Twilight_desc8"), Util.F_Time2CNString(curRoundChallengeTime)) + m_NextEvaTitle;
        }

        private void DelChallengeTimer()
        {
            // Resetting the id to 0 lets ChallengeTimer and F_RefreshTip tell that no challenge
            // timer is registered.
            Core.Timer.TimerHeap.DelTimer(m_ChallengTimer);
            m_ChallengTimer = 0;
        }
    }
}
