/*
 * Drives the in-dungeon info panel: it shows the dungeon name, target, description and countdown,
 * and a grade from S to D based on elapsed time against thresholds read from config. F_Refresh
 * takes the server's island info, loads the config, and on the first call for a run starts a
 * one-second TimerHeap timer. That timer updates the countdown and grade until time runs out.
 * Grade changes play a slide-in animation chained through Invoke calls, and F_ClearTimer stops
 * both the timer and any pending animation. F_RefreshTip opens the skip-layer tip window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using Core.Timer;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Scence.Battle;
using MU.Manager;

namespace MU.UI
{
    public class PanelMagicHollowInfo : BaseTabPanel
    {

        [SerializeField] UILabel m_TitleLabel;
        [SerializeField] UILabel m_TargetLabel;
        [SerializeField] UILabel m_DescLabel;
        [SerializeField] UILabel m_CDLabel;

        [SerializeField] GameObject m_PassObj;
        [SerializeField] UISprite m_EvaluatSpr;
        [SerializeField] GameObject m_goCountDown;
        [SerializeField] UILabel m_EvaluatTipLabel;

        [SerializeField] GameObject m_EvaEff;
        [SerializeField] GameObject m_PassObj1;
        [SerializeField] UISprite m_PassEval1;
        [SerializeField] UILabel m_PassDesc1;

        /// <summary>
        /// Current dungeon config. F_Refresh compares its id with the incoming one to decide
        /// whether to re-parse the thresholds.
        /// </summary>
        CDungeonBase m_Cfg;
        /// <summary>
        /// TimerHeap handle; 0 means no timer is running, which lets F_Refresh start only one.
        /// </summary>
        uint m_Timer;
        /// <summary>
        /// Absolute end time in the same units as BattleMgr.V_ServerTime, built in F_Refresh from
        /// the remaining time the server sends.
        /// </summary>
        int m_CDTime = 0;
        /// <summary>
        /// Grade whose sprite is shown; -1 forces the first RefreshEvaluate to set the sprite.
        /// </summary>
        int m_CurEvaluate = -1;
        /// <summary>
        /// True once the pass panel has finished its entry animation. F_ShowBossBreakEff plays a
        /// new slide-in only while it is true.
        /// </summary>
        bool m_bFirst = false;

        /// <summary>
        /// Elapsed-time thresholds from q_evaluate in config order; grade index i is the first
        /// threshold not below the elapsed time.
        /// </summary>
        List<int> m_PointKeys = new List<int>();
        List<string> m_EvaluatKeys = new List<string>() { "S", "A", "B", "C", "D" };
        GameObject m_CurObj;
        /// <summary>
        /// Grade used for the grade-change effect. The animation resets set it back to 0, so a
        /// later grade other than 0 triggers the effect.
        /// </summary>
        int m_CurAppraise = 0;

        Vector3 fromPos = new Vector3(2100, -21, 0);
        Vector3 endPos = new Vector3(69, -21, 0);
        /// <summary>
        /// Screen.width is read once, when the component is created.
        /// </summary>
        Vector3 midPos = new Vector3(Screen.width / 2, -21, 0);
        Vector3 fromScale = Vector3.one * 1.5f;

        void Start() {
        }

        protected override void OnDestroy() {
            ClearTimer();
            base.OnDestroy();

        }

        /// <summary>
        /// Keeps the first field of each ';'-separated entry that has at least two '_' fields,
        /// skipping repeats and keeping order. For example, "60_a;120_b;60_c" gives [60, 120].
        /// </summary>
        void InitPoints() {
            m_PointKeys.Clear();
            if (m_Cfg != null && !string.IsNullOrEmpty(m_Cfg.q_evaluate)) {
                string[] parts = m_Cfg.q_evaluate.Split(';');
                for (int i = 0; i < parts.Length; i++) {
                    string[] _sub = parts[i].Split('_');
                    if (_sub.Length > 1) {
                        int _key = int.Parse(_sub[0]);
                        if (!m_PointKeys.Contains(_key)) {
                            m_PointKeys.Add(_key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// _left is elapsed time: the total from q_alive_time (milliseconds converted to seconds)
        /// minus what remains. For example, a total of 300 with 250 remaining gives 50 elapsed.
        /// With thresholds [60, 120, 180] that is grade 0; 200 elapsed finds no threshold, so the
        /// grade is clamped to the last index, 2.
        /// </summary>
        void RefreshEvaluate() {
            if (m_Cfg != null) {
                int _cd = m_Cfg.q_alive_time / 1000;
                int _left = _cd - (m_CDTime - BattleMgr.V_ServerTime);
                int _tempEvaluate = m_PointKeys.Count;
                for (int i = 0; i < m_PointKeys.Count; i++) {
                    if (_left <= m_PointKeys[i]) {
                        _tempEvaluate = i;
                        break;
                    }
                }

                if (_tempEvaluate >= m_PointKeys.Count) {
                    _tempEvaluate = m_PointKeys.Count - 1;
                }

                // A new grade plays the effect. An unchanged grade just makes sure the countdown
                // is visible.
                if (m_CurAppraise != _tempEvaluate) {
                    m_CurAppraise = _tempEvaluate;
                    F_ShowBossBreakEff();
                }
                else {
                    if (!m_goCountDown.activeSelf) {
                        m_goCountDown.SetActive(true);
                    }
                }

                if (m_CurEvaluate != _tempEvaluate) {
                    m_CurEvaluate = _tempEvaluate;
                    // The sprite number is the grade index plus 2.
                    m_EvaluatSpr.spriteName = string.Format("moduo_000{0}", m_CurEvaluate + 2);
                }

                if (m_CurEvaluate < m_PointKeys.Count - 1) {        //不是s的等级显示下一等级剩余时间
                    // Seconds until the current threshold is passed. With threshold 60 and 50
                    // elapsed that is 11, and the tip names the letter at the next index.
                    int _remaintime = m_PointKeys[m_CurEvaluate] - _left + 1;                   //减最后一秒
                    string _tempTimeCN = Util.F_Time2CNString(_remaintime);
                    if (m_CurEvaluate < m_EvaluatKeys.Count - 1) {
                        m_EvaluatTipLabel.text = string.Format(Localization.Get("NargulNextEvaluatTip"), _tempTimeCN, m_EvaluatKeys[m_CurEvaluate + 1]);
                    }
                }
                else {    //是s的等级就显示剩余时间
                    // On the last grade, the tip shows the time left in the run instead.
                    string _tempTimeCN = Util.F_Time2CNString(m_CDTime - BattleMgr.V_ServerTime);
                    m_EvaluatTipLabel.text = string.Format(Localization.Get("NargulEndTip"), _tempTimeCN);
                }
            }

        }

        /// <summary>
        /// Once the end time has passed, the timer stops and clears the label, so the grade is no
        /// longer updated.
        /// </summary>
        void OnTimer() {
            if (m_CDTime - BattleMgr.V_ServerTime < 0) {
                ClearTimer();
                return;
            }
            m_CDLabel.text = Util.F_Time2CNString(m_CDTime - BattleMgr.V_ServerTime);
            RefreshEvaluate();
        }

        void ClearTimer() {
            TimerHeap.DelTimer(m_Timer);
            m_CDLabel.text = string.Empty;
            m_Timer = 0;
        }
        /// <summary>
        /// Public full reset: it stops the timer, resets grade and animation state, and cancels any
        /// pending slide steps.
        /// </summary>
        public void F_ClearTimer() {
            ClearTimer();
            m_CurAppraise = 0;
            F_ResetAnimation();
            CancelInvoke("F_ShowMoveAnimation");
            CancelInvoke("F_ShowMoveAnimation1");
        }

        /// <summary>
        /// info.endTime is treated as remaining time and turned into an absolute end time. Literal
        /// "\n" sequences in the config text become real line breaks. While a timer is already
        /// running, a refresh only updates the text and the grade and does not restart the entry
        /// animation.
        /// </summary>
        public void F_Refresh(ResWonderIslandInfoMessage info) {
            
            if (info == null) {
                return;
            }

            int oldId = 0;

            if(m_Cfg != null)
            {
                oldId = m_Cfg.q_dungeonid;
            }

            m_Cfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(info.dungeonModelId);

            if (m_Cfg == null) {
                return;
            }

            if (oldId != info.dungeonModelId) {
                InitPoints();
            }

            m_TitleLabel.text = m_Cfg.q_name;
            m_TargetLabel.text = m_Cfg.q_complete_target.Replace("\\n", "\n");
            m_DescLabel.text = m_Cfg.q_complete_describe.Replace("\\n", "\n");

            m_CDTime = info.endTime + BattleMgr.V_ServerTime;
            if (m_CDTime - BattleMgr.V_ServerTime > 0) {
                m_CDLabel.text = Util.F_Time2CNString(m_CDTime - BattleMgr.V_ServerTime);
                RefreshEvaluate();
                if (m_Timer == 0) {
                    m_Timer = TimerHeap.AddTimer(1000, 1000, OnTimer);
                    F_ResetAnimation();
                    m_CurObj = m_PassObj;
                    bool isShown = DungeonMgr.GetInstance().V_Model.V_IsCountDownShow;
                    if (isShown)
                    {
                        // q_start_countdown is in milliseconds, so a value of 3000 starts the
                        // slide after 4 seconds. When the countdown is not shown, the panel jumps
                        // straight to its end position.
                        Invoke("F_ShowMoveAnimation", m_Cfg.q_start_countdown / 1000.0f + 1f);
                    }
                    else
                    {
                        F_ResetInitPos();
                    }
                }
            }

        }

        /// <summary>
        /// Places the pass panel at its final spot and marks it settled, so grade changes can
        /// animate right away.
        /// </summary>
        private void F_ResetInitPos() 
        {
            m_bFirst = true;
            m_EvaEff.SetActive(false);
            m_PassObj.transform.localPosition = endPos;
            m_PassObj.transform.localScale = Vector3.one;
        }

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
        /// Moves the grade-change panel back off screen, then shows the effect for one second
        /// before HideEvaEff runs.
        /// </summary>
        private void F_ResetAnimation1() {
            CancelInvoke("F_ResetAnimation1");
            m_PassObj1.transform.localPosition = fromPos;
            m_PassObj1.transform.localScale = fromScale;
            m_EvaEff.SetActive(true);
            Invoke("HideEvaEff", 1f);
        }

        /// <summary>
        /// Last step of each animation chain: it brings the countdown back and sets m_bFirst, so
        /// the next grade change may animate.
        /// </summary>
        void HideEvaEff()
        {
            CancelInvoke("HideEvaEff");
            m_EvaEff.SetActive(false);
            m_goCountDown.SetActive(true);
            m_bFirst = true;
        }

        /// <summary>
        /// Step one of the chain: it slides m_CurObj from off screen to the middle over 0.5 s.
        /// After 2.5 s, F_ShowMoveAnimation1 moves it on.
        /// </summary>
        private void F_ShowMoveAnimation()
        {
            CancelInvoke("F_ShowMoveAnimation");
            m_goCountDown.SetActive(false);
            var tweenPos = UITweener.Begin<TweenPosition>(m_CurObj, 0.5f);
            tweenPos.from = fromPos;
            tweenPos.to = midPos;
            tweenPos.style = UITweener.Style.Once;
            tweenPos.PlayForward();
            Invoke("F_ShowMoveAnimation1", 2.5f);
        }

        /// <summary>
        /// Moves the panel from the middle to its end spot while it shrinks from 1.5 to 1 over 0.5
        /// s, then calls F_ResetAnimation1 after 0.6 s.
        /// </summary>
        private void F_ShowMoveAnimation1()
        {
            m_goCountDown.SetActive(false);
            CancelInvoke("F_ShowMoveAnimation1");
            var tweenPos = UITweener.Begin<TweenPosition>(m_CurObj, 0.5f);
            tweenPos.from = midPos;
            tweenPos.to = endPos;
            tweenPos.style = UITweener.Style.Once;

            var tweenRota = UITweener.Begin<TweenScale>(m_CurObj, 0.5f);
            tweenRota.from = fromScale;
            tweenRota.to = Vector3.one;
            tweenRota.style = UITweener.Style.Once;

            tweenRota.PlayForward();
            tweenPos.PlayForward();
			Invoke("F_ResetAnimation1", 0.6f);
        }

        /// <summary>
        /// Fills the second pass panel with the new grade's sprite and with its description from
        /// the ';'-separated q_evaluate_desc, if one exists at that index. The slide plays only
        /// when m_bFirst is set; otherwise just the content changes.
        /// </summary>
        private void F_ShowBossBreakEff()
        {
            m_PassEval1.spriteName = string.Format("moduo_000{0}", m_CurAppraise + 2);
            var parts = m_Cfg.q_evaluate_desc.Split(';');
            int index = m_CurAppraise;
            if (index >= 0 && index < parts.Length)
            { 
                m_PassDesc1.text = parts[m_CurAppraise];
            }
            if (m_bFirst) 
            {
                m_CurObj = m_PassObj1;
                F_ShowMoveAnimation();
            }
        }

        /// <summary>
        /// 跳层提示
        /// </summary>
        public void F_RefreshTip(ResWonderIslandSkipLayerMessage info) {
            // Acts only on a positive skip count. The config's start countdown is converted from
            // milliseconds to whole seconds for the tip window.
            if (info != null && info.skipLayer > 0) {
                var cfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(info.dungeonModelId);
                int timer = cfg.q_start_countdown;
                timer /= 1000;
                UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinMagicHollowSkipLayerTip, false, view =>
                {
                    var win = view as WinMagicHollowSkipLayerTip;
                    if(win != null)
                    {
                        win.F_Init(timer, info.skipLayer);
                    }
                }, true, false, false);
            }
        }
    }
}
