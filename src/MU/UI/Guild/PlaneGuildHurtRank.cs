/*
 * Drives a guild boss panel: an assessment level that changes with the seconds since the challenge
 * started, the boss kill target, and the cooldown of the gather-members button. Awake binds guild
 * model messages to handlers that re-read the model, and RefreshTime copies the start time, end
 * time, stage thresholds and assessment texts into fields. FixedUpdate turns elapsed seconds into
 * one AssessShow call per new second and counts m_fGatherTime down. A change of assessment plays a
 * tween through DelayShow and ShowEffect, and MoveOver finishes it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MU.UI.Guild
{
    public class PlaneGuildHurtRank : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        private GameObject m_Assess = null;
        [SerializeField]
        private UISprite m_AssessLevel = null;
        [SerializeField]
        private UILabel m_AssessTime = null;

        [SerializeField]
        private UISprite m_AssessMoveLevel = null;
        [SerializeField]
        private UILabel m_AssessMoveTime = null;

        [SerializeField]
        private UILabel m_DungeonTarget = null;
        [SerializeField]
        private UILabel m_DungeonTips = null;
        [SerializeField]
        private UILabel m_CoolDownText = null;
        [SerializeField]
        private GameObject m_GatherMemberBtn = null;

        [SerializeField]
        private TweenPosition m_EffectPos = null;
        [SerializeField]
        private TweenScale m_EffectScale = null;
        [SerializeField]
        private GameObject m_OverEffect = null;

        /// <summary>
        /// Assessment texts from the model's V_AssessText split on ';', picked by stage index in
        /// AssessShow.
        /// </summary>
        private List<string> m_AssessText = new List<string>();
        /// <summary>
        /// Challenge start in whole seconds (the model value divided by 1000); FixedUpdate and
        /// F_Init treat zero or less as not started.
        /// </summary>
        private int m_iStartTime = 0;
        /// <summary>
        /// Dungeon end in seconds after m_iStartTime, e.g. model values of 1000000 for start and
        /// 1600000 for end give 1000 and 1600 - 1000 = 600.
        /// </summary>
        private int m_iEndTimeTime = 0;

        /// <summary>
        /// Last elapsed second passed to AssessShow, so that method runs only when the second
        /// changes.
        /// </summary>
        private int m_iLastTime = -1;
        /// <summary>
        /// Gather cooldown in seconds; a negative value means gathering is allowed. F_Init replaces
        /// the 60 default with the model's V_DareCountdown.
        /// </summary>
        private float m_fGatherTime = 60f;

        /// <summary>
        /// Stage thresholds in elapsed seconds, overwritten from the model in RefreshTime. A
        /// negative s, a, b or c threshold makes its stage the last one, which counts down to the
        /// dungeon end instead.
        /// </summary>
        private int m_q_s_time = 60;
        private int m_q_a_time = 120;
        private int m_q_b_time = 180;
        private int m_q_c_time = 240;
        private int m_q_d_time = 300;
        /// <summary>
        /// True once ShowBossInfo has found the boss monster in the model and painted
        /// m_DungeonTarget.
        /// </summary>
        private bool m_bInit = false;

        /// <summary>
        /// Assessment letter that was last animated; empty means none yet, which sends the first
        /// change through the delayed effect.
        /// </summary>
        private string m_OldAssess = string.Empty;

        protected override void Awake()
        {
            base.Awake();
            // Init with the guild model comes before the BindModel calls, which attach a handler
            // here for each listed message.
            Init(MU.Guild.GuildMgr.GetInstance().v_model);
            BindModel(MU.Define.EM_GuildModelMsg.ResDungeonStartTimeMessage, ResDungeonStartTime);
            BindModel(MU.Define.EM_GuildModelMsg.ResUserChangeMessage, ResUserChangeMessage);
            BindModel(MU.Define.EM_GuildModelMsg.ResSummonCountdownMessage, ResSummonCountdown);
            BindModel(MU.Define.EM_GuildModelMsg.GuildBoosOver, ResGuildBoosOver);
            BindModel(MU.Define.EM_GuildModelMsg.ResBannerBossInfoMessage, ResBannerBossInfo);
            // MoveOver runs when the position tween finishes; the tween object and m_Assess both
            // start hidden.
            EventDelegate.Add(m_EffectPos.onFinished, MoveOver);
            m_EffectPos.gameObject.SetActive(false);
            m_Assess.SetActive(false);
        }

        void Start()
        {
            F_Init();
        }

        void ResUserChangeMessage(params object[] p)
        {
            F_RefreshGatherMemberBtn();
        }

        void ResDungeonStartTime(params object[] p)
        {
            RefreshTime();
        }

        /// <summary>
        /// Reads the countdown from the model and never reads its arguments, which lets F_Init call
        /// it with null.
        /// </summary>
        void ResSummonCountdown(params object[] p)
        {
            m_CoolDownText.gameObject.SetActive(true);
            int Temp = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildBoss.V_DareCountdown;
            m_fGatherTime = Temp;
            m_CoolDownText.text = string.Empty + Temp;
        }

        void ResGuildBoosOver(params object[] p)
        {
            // Shows the target as 1/1, hides the gather button and zeroes m_iStartTime so
            // FixedUpdate stops updating the assessment until RefreshTime reads a new start.
            ShowBossInfo(true);
            m_GatherMemberBtn.SetActive(false);
            m_iStartTime = 0;
        }

        void ResBannerBossInfo(params object[] p)
        {
            RefreshTime();
            // Repaints the target only while it has not been painted, so a 1/1 set by
            // ResGuildBoosOver is not reset to 0/1.
            if (!m_bInit)
            {
                ShowBossInfo(false);
            }
        }

        public void F_RefreshGatherMemberBtn()
        {
            MU.Base.Guild.GuildMember MemberInfo = MU.Guild.GuildMgr.GetInstance().v_model.V_UserInfo;
            if (MemberInfo != null)
            {
                // The gather button shows for guildPowerLevel 2 or lower and hides above that;
                // with no user info the button keeps its state.
                if (MemberInfo.V_Info.guildPowerLevel <= 2)
                {
                    m_GatherMemberBtn.SetActive(true);
                }
                else 
                {
                    m_GatherMemberBtn.SetActive(false);
                }
            }
        }

        public void F_Init()
        {
            m_OldAssess = string.Empty;
            ResSummonCountdown(null);
            // Requests boss info when the model has none; the reply comes back through
            // ResBannerBossInfo, which refreshes times and the target.
            if (MU.Guild.GuildMgr.GetInstance().v_model.V_GuildBoss.V_Info == null)
            {
                MU.Guild.GuildMgr.GetInstance().v_net.F_ReqBannerBossInfoMessage();
            }
            F_RefreshGatherMemberBtn();
            RefreshTime();
            ShowBossInfo(false);
            m_EffectPos.gameObject.SetActive(false);
            // m_Assess is shown at once only when a start time is known; otherwise it appears when
            // MoveOver runs after an assessment change.
            if (m_iStartTime > 0)
            {
                m_Assess.SetActive(true);
            }
            else
            {
                m_Assess.SetActive(false);
            }
        }

        void ShowBossInfo(bool bKill)
        {
            string s = string.Empty;
            if (bKill)
            {
                // An unkilled target shows 0 inside an NGUI color tag.
                s = "1/1";
            }
            else
            {
                s = "[ff0000]0[-]/1";
            }
            // Without a boss monster in the model the label is left unchanged and m_bInit is
            // cleared, so the next ResBannerBossInfo tries again.
            if (MU.Guild.GuildMgr.GetInstance().v_model.V_GuildBoss.V_BossMonster != null)
            {
                m_DungeonTarget.text = "[ffff00]" + GuildText.v_JiSha + ":[-]" + MU.Guild.GuildMgr.GetInstance().v_model.V_GuildBoss.V_BossMonster.q_name
                    + "[00ff00]" + s + "[-]";
                m_bInit = true;
            }
            else
            {
                m_bInit = false;
            }
        }

        public void RefreshTime()
        {
            // The start time is read whether or not V_Info exists; the end time, thresholds and
            // texts below change only when it does and keep their previous values otherwise.
            m_iStartTime = (int)(MU.Guild.GuildMgr.GetInstance().v_model.V_GuildBoss.V_DareStartTime / 1000);
            if (MU.Guild.GuildMgr.GetInstance().v_model.V_GuildBoss.V_Info != null)
            {
                m_AssessText.Clear();
                string[] s = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildBoss.V_AssessText.Split(new char[] { ';' });
                if (s != null)
                {
                    if (s.Length > 0)
                    {
                        for (int i = 0; i < s.Length; i++)
                        {
                            m_AssessText.Add(s[i]);
                        }
                    }
                }
                m_iEndTimeTime = (int)(MU.Guild.GuildMgr.GetInstance().v_model.V_GuildBoss.V_Info.dungeonEndTime / 1000) - m_iStartTime;

                m_q_s_time = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildBoss.V_q_s_time;
                m_q_a_time = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildBoss.V_q_a_time;
                m_q_b_time = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildBoss.V_q_b_time;
                m_q_c_time = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildBoss.V_q_c_time;
                m_q_d_time = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildBoss.V_q_d_time;
            }
        }

        public void F_GatherMember()
        {
            // Only a negative cooldown allows the request. The label then shows 0 and
            // m_fGatherTime becomes 0, which the next FixedUpdate counts below zero, and the label
            // hides on the step after that; otherwise a system tip is shown by id.
            if (m_fGatherTime < 0)
            {
                MU.Guild.GuildMgr.GetInstance().v_net.F_ReqSummonMemberMessage();
                m_CoolDownText.gameObject.SetActive(true);
                m_CoolDownText.text = "0";
                m_fGatherTime = 0;
            }
            else
            {
                Core.Panel.UIManager.GetInstance().F_ShowSystemMsgTips(101092);
            }
        }

        /// <summary>
        /// Finds the stage of iLastTime by testing the thresholds in the order s, a, b, c. Each
        /// stage sets the level sprites, the text at its index, the countdown to its threshold and
        /// a letter for the label. E.g. with 60, 120, 180, 240 and iLastTime 90, the second stage
        /// is taken: text index 1, iTempTime 120 - 90 = 30 and Assess "B". Past c, or at a negative
        /// threshold, the countdown runs to m_iEndTimeTime and bCurAssess selects the ending
        /// wording.
        /// </summary>
        void AssessShow(int iLastTime)
        {
            int iTempTime = 0;
            bool bCurAssess = false;
            string Assess = string.Empty;
            if (iLastTime < m_q_s_time || m_q_s_time < 0)
            {
                // Sprites are set only when they differ, and the fixed and moving sprites always
                // take the same name.
                if (m_AssessLevel.spriteName != "moduo_0002")
                {
                    m_AssessLevel.spriteName = "moduo_0002";
                    m_AssessMoveLevel.spriteName = "moduo_0002";
                }
                if (m_AssessText.Count > 0)
                {
                    m_AssessMoveTime.text = m_AssessText[0];
                }
                if (m_q_s_time >= 0)
                {
                    iTempTime = m_q_s_time - iLastTime;
                    Assess = "A";
                } 
                else
                {
                    iTempTime = m_iEndTimeTime - iLastTime;
                    bCurAssess = true;
                }

                
            }
            else if ((iLastTime >= m_q_s_time && iLastTime < m_q_a_time) || m_q_a_time < 0)
            {
                if (m_AssessLevel.spriteName != "moduo_0003")
                {
                    m_AssessLevel.spriteName = "moduo_0003";
                    m_AssessMoveLevel.spriteName = "moduo_0003";
                }
                if (m_AssessText.Count > 1)
                {
                    m_AssessMoveTime.text = m_AssessText[1];
                }
                if (m_q_a_time >= 0)
                {
                    iTempTime = m_q_a_time - iLastTime;
                    Assess = "B";
                }
                else 
                {
                    iTempTime = m_iEndTimeTime - iLastTime;
                    bCurAssess = true;
                }
            }
            else if ((iLastTime >= m_q_a_time && iLastTime < m_q_b_time) || m_q_b_time < 0)
            {
                if (m_AssessLevel.spriteName != "moduo_0004")
                {
                    m_AssessLevel.spriteName = "moduo_0004";
                    m_AssessMoveLevel.spriteName = "moduo_0004";
                }
                if (m_AssessText.Count > 2)
                {
                    m_AssessMoveTime.text = m_AssessText[2];
                }
                if (m_q_b_time >= 0)
                {
                    iTempTime = m_q_b_time - iLastTime;
                    Assess = "C";
                } 
                else 
                {
                    iTempTime = m_iEndTimeTime - iLastTime;
                    bCurAssess = true;
                }
            }
            else if ((iLastTime >= m_q_b_time && iLastTime < m_q_c_time) || m_q_c_time < 0)
            {

                if (m_AssessLevel.spriteName != "moduo_0005")
                {
                    m_AssessLevel.spriteName = "moduo_0005";
                    m_AssessMoveLevel.spriteName = "moduo_0005";
                }
                if (m_AssessText.Count > 3)
                {
                    m_AssessMoveTime.text = m_AssessText[3];
                }
                if (m_q_c_time >= 0)
                {
                    iTempTime = m_q_c_time - iLastTime;
                    Assess = "D";
                } 
                else 
                {
                    iTempTime = m_iEndTimeTime - iLastTime;
                    bCurAssess = true;
                }
            }
            else
            {
                if (m_AssessLevel.spriteName != "moduo_0006")
                {
                    m_AssessLevel.spriteName = "moduo_0006";
                    m_AssessMoveLevel.spriteName = "moduo_0006";
                }
                if (m_AssessText.Count > 3)
                {
                    m_AssessMoveTime.text = m_AssessText[3];
                }
                Assess = "D";
                iTempTime = m_iEndTimeTime - iLastTime;
                bCurAssess = true;
            }

            // Splits the remaining seconds into hours, minutes and seconds, e.g. 3725 gives 1, 2
            // and 5.
            int iH = iTempTime / 3600;
            iTempTime -= iH * 3600;
            int iM = iTempTime / 60;
            iTempTime -= iM * 60;
            int iS = iTempTime;

            // Effects play only after a start time is known and only when the letter changes; the
            // first letter after F_Init goes through DelayShow(0.5f), and later ones play at once.
            if (m_iStartTime > 0)
            {
                if (m_OldAssess != Assess)
                {
                    if (string.IsNullOrEmpty(m_OldAssess))
                    {
                        DelayShow(0.5f);
                    }
                    else 
                    {
                        DelayShow(0);
                    }
                    m_OldAssess = Assess;
                }
            }

            if (bCurAssess)
            {
                m_AssessTime.text = GuildStrParser.F_GetGuildBossTime(iH, iM, iS) + GuildText.v_HouFuBenJieSu;
            } else 
            {
                m_AssessTime.text = GuildStrParser.F_GetGuildBossTime(iH, iM, iS) + GuildText.v_HouJiangWei + Assess + GuildText.v_JiPingJia;
            }
        }

        void FixedUpdate()
        {
            if (m_iStartTime > 0)
            {
                // Elapsed whole seconds since the start, from BattleMgr.V_ServerTime minus
                // m_iStartTime.
                int iTemp = MU.Scence.Battle.BattleMgr.V_ServerTime - m_iStartTime;
                if (m_iLastTime != iTemp)
                {
                    m_iLastTime = iTemp;
                    AssessShow(m_iLastTime);
                }
            }
            if (m_fGatherTime < 0)
            {
                if (m_CoolDownText.gameObject.activeSelf == true)
                {
                    m_CoolDownText.gameObject.SetActive(false);
                }
            }
            else
            {
                // Counts the cooldown down by the fixed step. The label shows whole seconds
                // truncated, e.g. 12.7 shows 12, and shows 0 once the value reaches zero.
                m_fGatherTime -= Time.fixedDeltaTime;
                if (m_fGatherTime <= 0)
                {
                    m_CoolDownText.text = "0";
                } 
                else
                {
                    m_CoolDownText.text = string.Empty + (int)m_fGatherTime;
                }
            }
        }

        void DelayShow(float fTime)
        {
            // CancelInvoke drops every pending Invoke on this component, including a HideEffect or
            // an earlier ShowEffect, so only the newest effect runs.
            CancelInvoke();
            // Any positive fTime schedules ShowEffect one second later; zero plays it now.
            if (fTime > 0)
            {
                Invoke("ShowEffect", 1.0f);
            } 
            else 
            {
                ShowEffect();
            }
        }

        void ShowEffect()
        {
            m_EffectPos.gameObject.SetActive(true);
            // Both tweens restart from their beginning, and m_OverEffect is hidden while they
            // play.
            m_EffectPos.ResetToBeginning();
            m_EffectPos.PlayForward();
            m_EffectScale.ResetToBeginning();
            m_EffectScale.PlayForward();
            m_OverEffect.SetActive(false);
        }

        void MoveOver()
        {
            m_Assess.SetActive(true);
            m_EffectPos.gameObject.SetActive(false);
            // Cancels pending invokes before scheduling HideEffect, so m_OverEffect stays visible
            // for about one second.
            CancelInvoke();
            m_OverEffect.SetActive(true);
            Invoke("HideEffect", 1.0f);         
        }

        void HideEffect()
        {
            m_OverEffect.SetActive(false);
        }
    }
}
