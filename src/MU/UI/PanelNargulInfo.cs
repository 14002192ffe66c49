/*
 * Shows a timed dungeon's title, goal, description, countdown and a letter grade that gets worse
 * as elapsed time passes thresholds read from config. F_Refresh loads the config for the message's
 * dungeon and reparses the thresholds when the dungeon changes. It sets the end time and starts a
 * one-second repeating timer, which drives OnTimer and RefreshEvaluate until time runs out. Each
 * grade change updates the sprite and tip text, and once the first intro slide has finished, it
 * replays a slide-in on a second badge. The animation steps chain through Invoke by method name,
 * so renaming any of those methods silently breaks the chain.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.Panel;
using MU.Scence.Battle;
using Core.Timer;
using MU.Manager;
using MU.Data.Net;
using MU.Data.Config;

namespace MU.UI
{


    public class PanelNargulInfo : BaseTabPanel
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
        private GameObject m_PassObj;
        [SerializeField]
        private UISprite m_EvaluatSpr;
        [SerializeField]
        private GameObject m_goCountDown;
        [SerializeField]
        private UILabel m_EvaluatTipLabel;
        [SerializeField]
        private GameObject m_EvaEff;

        [SerializeField]
        private GameObject m_PassObj1;
        [SerializeField]
        private UISprite m_PassEval1;
        [SerializeField]
        private UILabel  m_PassDesc1;

        private CDungeonBase m_Cfg;
        /// <summary>
        /// Handle from TimerHeap; 0 means no timer is running, which F_Refresh checks so repeated
        /// refreshes don't stack timers.
        /// </summary>
        private uint m_Timer;
        /// <summary>
        /// Absolute end time in server seconds, built as remaining seconds plus the server time at
        /// refresh.
        /// </summary>
        private int m_CDTime;
        /// <summary>
        /// Tier index last written to m_EvaluatSpr; starting at -1 makes the first RefreshEvaluate
        /// always set the sprite.
        /// </summary>
        private int m_CurEvaluate = -1;
        /// <summary>
        /// Becomes true when the intro slide ends or is skipped, and only then does a grade change
        /// replay the slide.
        /// </summary>
        private bool m_bFirst;//记录评价是否已经显示过一次

        /// <summary>
        /// Elapsed-second thresholds parsed from q_evaluate, one per grade tier, kept in config
        /// order with duplicates dropped.
        /// </summary>
        private List<int> m_PointKeys = new List<int>();
        /// <summary>
        /// Grade letters indexed by tier; used only to name the next grade in the tip text.
        /// </summary>
        private List<string> m_EvaluatKeys = new List<string>() { "S", "A", "B", "C", "D" };
        private GameObject m_CurObj;

        private void Start()
        {
        }

        /// <summary>
        /// Removes the repeating timer so OnTimer cannot run against a destroyed panel.
        /// </summary>
        protected override void OnDestroy()
        {
            ClearTimer();
            base.OnDestroy();
        }

        /// <summary>
        /// Splits q_evaluate on ';' and takes the part before the first '_' of each entry as a
        /// seconds threshold, so "60_1;120_2;180_3" gives [60,120,180]. Entries without '_' are
        /// skipped, and int.Parse throws on a non-numeric threshold.
        /// </summary>
        private void InitPoints()
        {
            m_PointKeys.Clear();
            if (m_Cfg != null && !string.IsNullOrEmpty(m_Cfg.q_evaluate))
            {
                string[] pointArr = m_Cfg.q_evaluate.Split(';');
                for (int i = 0; i < pointArr.Length; i++)
                {
                    string[] warr = pointArr[i].Split('_');
                    if (warr.Length > 1)
                    {
                        int time = int.Parse(warr[0]);
                        if (!m_PointKeys.Contains(time))
                        {
                            m_PointKeys.Add(time);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tier index used only to detect changes that trigger F_ShowBossBreakEff; F_ResetAnimation
        /// sets it to 0 independently of m_CurEvaluate.
        /// </summary>
        private int m_CurAppraise;

        private void RefreshEvaluate()
        {

            if (m_Cfg != null)
            {
                // q_alive_time is in milliseconds, and the rest of this method works in seconds.
                int limitTime = m_Cfg.q_alive_time / 1000;

                // Elapsed seconds, computed as the time limit minus the seconds still remaining.
                int costTime = limitTime - (m_CDTime - BattleMgr.V_ServerTime);
                int index = m_PointKeys.Count;
                //判断当前时间所处评价标准的层级
                for (int i = 0; i < m_PointKeys.Count; i++)
                {
                    // Picks the first listed threshold that elapsed time has not passed. With keys
                    // [60,120,180] and a 300 s limit, 250 s remaining gives cost 50 and index 0,
                    // while 170 s remaining gives cost 130 and index 2.
                    if (costTime <= m_PointKeys[i])
                    {
                        index = i;
                        break;
                    }
                }
               
                // Once past the last threshold, the grade stays on the last tier; for example,
                // cost 200 gives index 3, which is clamped to 2.
                if (index >= m_PointKeys.Count) index = m_PointKeys.Count - 1;

                if (m_CurAppraise != index)
                {
                    m_CurAppraise = index;
                    F_ShowBossBreakEff();
                }
                
                if (m_CurEvaluate != index)
                {
                    m_CurEvaluate = index;
                    // The sprite number is the tier index plus two, so tier 0 uses moduo_0002.
                    m_EvaluatSpr.spriteName = string.Format("moduo_000{0}", index+2);
                }
                if (m_CurEvaluate < m_PointKeys.Count - 1)
                {
                    // Adds 1 because the tier only changes once costTime exceeds the threshold:
                    // with threshold 60 and cost 50, the tip shows 11 seconds.
                    int NextPointTime = m_PointKeys[m_CurEvaluate] - costTime + 1;
                    string cdC = MU.Common.Util.F_Time2CNString(NextPointTime);
                    // The tip names the next tier's letter, so a tier with no following letter in
                    // m_EvaluatKeys leaves the tip text unchanged.
                    if (m_CurEvaluate < m_EvaluatKeys.Count - 1)
                    {
                        m_EvaluatTipLabel.text = string.Format(Localization.Get("NargulNextEvaluatTip"), cdC, m_EvaluatKeys[m_CurEvaluate + 1]);
                    }
                }
                else
                {
                    // On the last tier there is no next grade, so the tip shows the time left
                    // until the end instead.
                    string cdC = MU.Common.Util.F_Time2CNString(m_CDTime - BattleMgr.V_ServerTime);
                    m_EvaluatTipLabel.text = string.Format(Localization.Get("NargulEndTip"), cdC);
                }
            }
        }

        private void OnTimer()
        {
            // Once the end time has passed, the timer is removed and the countdown label is
            // cleared, so the grade stops updating.
            if (m_CDTime - BattleMgr.V_ServerTime < 0)
            {
                ClearTimer();
                return;
            }
            m_CDLabel.text = MU.Common.Util.F_Time2CNString(m_CDTime - BattleMgr.V_ServerTime);
            RefreshEvaluate();
        }

        private void ClearTimer()
        {
            TimerHeap.DelTimer(m_Timer);
            m_CDLabel.text = string.Empty;
            m_Timer = 0;
        }

        public void F_Refresh(ResRingRegressMessage info)
        {
            if (info == null) return;
            // Stores the previous dungeon id so the thresholds are reparsed only when the dungeon
            // changes.
            int preId = 0;
            if(m_Cfg != null)
            {
                preId = m_Cfg.q_dungeonid;
            }
            
            m_Cfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(info.dungeonModelId);
            if (m_Cfg == null) return;
            if(preId != info.dungeonModelId)
            {
                InitPoints();
            }

            m_TitleLabel.text = m_Cfg.q_name;
            // Config text stores literal backslash-n pairs; these become real line breaks in the
            // labels.
            m_TargetLabel.text = m_Cfg.q_complete_target.Replace("\\n", "\n");
            m_DescLabel.text = m_Cfg.q_complete_describe.Replace("\\n", "\n");
            // endTime is used as seconds remaining, so this check is equivalent to endTime > 0.
            m_CDTime = info.endTime + BattleMgr.V_ServerTime;
            if (m_CDTime - BattleMgr.V_ServerTime > 0)
            {
                m_CDLabel.text = MU.Common.Util.F_Time2CNString(m_CDTime - BattleMgr.V_ServerTime);
                RefreshEvaluate();
                // The intro setup runs only when no timer is active, that is, on the first refresh
                // or after a previous timer expired.
                if (m_Timer == 0)
                {
                    m_Timer = TimerHeap.AddTimer(1000, 1000, OnTimer, 0);
                    F_ResetAnimation();
                    m_CurObj = m_PassObj;
                    bool showCountDwon = DungeonMgr.GetInstance().V_Model.V_IsCountDownShow;
                    if (showCountDwon)
                    {
                        // The delay is the start countdown converted from milliseconds plus one
                        // second; for example, 3000 gives 4 s before the badge slides in.
                        Invoke("F_ShowMoveAnimation", m_Cfg.q_start_countdown / 1000.0f + 1);
                    }
                    else
                    {
                        // Without a countdown, the badge is placed directly at its final spot and
                        // m_bFirst is set, so later grade changes still animate.
                        F_ResetInitPos();
                    }
                }
            }
        }



        /// <summary>
        /// Opens WinNargulTip only when layers were skipped, passing the dungeon's start countdown
        /// in whole seconds and the skip count.
        /// </summary>
        public void F_RefreshTip(ResRingRegressSkipLayerMessage info)
        {
            if (info != null && info.skipLayer>0)
            {
                CDungeonBase cfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(info.dungeonModelId);
                int tipTimer = cfg.q_start_countdown;
                tipTimer = tipTimer / 1000;
                UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinNargulTip, false, (view) =>
                {
                    WinNargulTip win = view as WinNargulTip;
                    if (win != null)
                    {
                        win.F_Init(tipTimer, info.skipLayer);
                    }
                }, true, false, false);
            }
        }
        //初始
        private Vector3 fromPos = new Vector3(2100f, -21.0f, 0f);
        private Vector3 endPos = new Vector3(69f, -21.0f, 0f);
        /// <summary>
        /// Evaluated once when the component instance is created, as the integer half of the screen
        /// width at that moment.
        /// </summary>
        private Vector3 midPos = new Vector3(UnityEngine.Screen.width / 2, -21.0f, 0f);
        /// <summary>
        /// Badges start at 1.5 times normal size and shrink to 1 when they arrive at endPos.
        /// </summary>
        private Vector3 fromScale = Vector3.one*1.5f;


        private void F_ResetInitPos()
        { 
            m_bFirst = true;
            m_EvaEff.SetActive(false);
            m_goCountDown.SetActive(true);
            m_PassObj.transform.localPosition = endPos;
            m_PassObj.transform.localScale = Vector3.one;
        }
   
        /// <summary>
        /// Moves both badges off-screen and enlarged and hides the countdown and effect. It also
        /// resets m_CurAppraise to 0 and m_bFirst to false, so grade changes update data without
        /// animating until the intro finishes.
        /// </summary>
        private void F_ResetAnimation()
        {
            m_bFirst = false;
            m_goCountDown.SetActive(false);
            m_CurAppraise = 0;
            m_EvaEff.SetActive(false);
            m_PassObj.transform.localPosition = fromPos;
            m_PassObj.transform.localScale = fromScale;
            m_PassObj1.transform.localPosition = fromPos;
            m_PassObj1.transform.localScale = fromScale;
        }
        /// <summary>
        /// Third step: returns the second badge off-screen, ready for the next grade change, and
        /// shows the effect for one second.
        /// </summary>
        private void F_ResetAnimation1()
        {
            CancelInvoke("F_ResetAnimation1");
            m_PassObj1.transform.localPosition = fromPos;
            m_PassObj1.transform.localScale = fromScale;
            m_EvaEff.SetActive(true);
            Invoke("HideEvaEff", 1.0f);
        }

        /// <summary>
        /// Final step: hides the effect, shows the countdown again and enables grade-change
        /// animations.
        /// </summary>
        private void HideEvaEff()
        {
            
            CancelInvoke("HideEvaEff");
            m_EvaEff.SetActive(false);
            m_goCountDown.SetActive(true);
            m_bFirst = true;
        }

        //这是动画1
        private void F_ShowMoveAnimation()
        {
            // Cancels any other pending call to this step, so a direct call and a queued Invoke
            // don't both start the slide.
            CancelInvoke("F_ShowMoveAnimation");
            m_goCountDown.SetActive(false);

            // Slides m_CurObj from off-screen right to mid-screen in 0.5 s; the badge then holds
            // there until the second step at 2.5 s.
            TweenPosition twPos0 = UITweener.Begin<TweenPosition>(m_CurObj, 0.5f);
            twPos0.from = fromPos;
            twPos0.to = midPos;
            twPos0.style = UITweener.Style.Once;
            twPos0.PlayForward();

            Invoke("F_ShowMoveAnimation1", 2.5f);

        }
        //这边是动画2
        private void F_ShowMoveAnimation1()
        {
            m_goCountDown.SetActive(false);
            CancelInvoke("F_ShowMoveAnimation1");
            // Moves the badge from mid-screen to endPos while shrinking it from 1.5 to 1, both
            // over 0.5 s; the 0.6 s Invoke waits for both tweens to finish.
            TweenPosition twPos0 = UITweener.Begin<TweenPosition>(m_CurObj, 0.5f);
            twPos0.from = midPos;
            twPos0.to = endPos;
            twPos0.style = UITweener.Style.Once;

            TweenScale twScale = UITweener.Begin<TweenScale>(m_CurObj, 0.5f);
            twScale.from = fromScale;
            twScale.to = Vector3.one;
            twScale.style = UITweener.Style.Once;

            twScale.PlayForward();
            twPos0.PlayForward();
            Invoke("F_ResetAnimation1", 0.6f);
        }



        private void F_ShowBossBreakEff()
        {
            // Uses the same sprite numbering as m_EvaluatSpr, so tier 1 uses moduo_0003.
            m_PassEval1.spriteName = string.Format("moduo_000{0}", m_CurAppraise + 2);
            string[] str = m_Cfg.q_evaluate_desc.Split(';');
            int curIndex = m_CurAppraise;
            // q_evaluate_desc holds one ';'-separated text per tier; a missing entry leaves the
            // previous text in place.
            if (curIndex >= 0 && curIndex < str.Length)
            {
                m_PassDesc1.text = str[curIndex];
            }
            // After the intro, the second badge becomes the slide target; m_CurObj stays on
            // m_PassObj1 for all later changes.
            if (m_bFirst)
            {
                m_CurObj = m_PassObj1;
                F_ShowMoveAnimation();
            }
        }



    }
}
