/*
 * Queues system notice strings and scrolls them one at a time across a fixed-width strip, from
 * right to left. F_InitTipsInfo appends each string to m_lastList. Update starts the next message
 * only after m_bIsLastMsgEnd reports that the previous one has finished. ShowItem clones the
 * template label and sets up its TweenPosition, and a timer then calls AniFinish, which destroys
 * that clone and reopens the gate. When nothing is queued or scrolling, DelayDestroy removes the
 * whole tips object, and after the app regains focus the backlog is trimmed to the newest few
 * entries.
 */
using System.Collections.Generic;
using Core.Panel;
using Core.Timer;
using UnityEngine;
using System;
using MU.Define;
using MU.Manager;

namespace Core.Panel
{
    /// <summary>
    /// 系统公告提示tips
    /// </summary>
    public class SystemNoticeTips : BaseTips
    {
        #region Def
        /// <summary>
        /// Seconds of idle time before the object destroys itself; at zero it is removed on the
        /// first frame where nothing is queued or showing.
        /// </summary>
        private const float m_DelayDestroy = 0f;
        /// <summary>
        /// Width given to NGUI's text layout during measuring, so that a notice is measured on one
        /// line instead of being wrapped.
        /// </summary>
        private const int FRAME_MAX_WIDTH = 10000;
        #endregion
        #region 字段
        /// <summary>
        /// Scroll speed in local units per second, used to turn travel distance into tween
        /// duration.
        /// </summary>
        private float m_MoveSpeed = 100f;
        /// <summary>
        /// Width of the visible strip: messages start at its right edge (+half) and end past its
        /// left edge (-half).
        /// </summary>
        private float m_BgWidth = 650f;
        #endregion
        #region Public Method

        /// <summary>
        /// 创建面板信息
        /// </summary>
        /// <param name="pPar"></param>
        public override void F_InitTipsInfo(object[] pPar)
        {
            if (pPar.Length == 0)
            {
                Debuger.LogError("参数长度为0");
                return;
            }
            // A first argument that is not a string becomes null through the as-cast and is
            // ignored. An accepted message resets the idle timer so the object is not destroyed
            // while work is pending.
            string str = pPar[0] as string;
            if (!string.IsNullOrEmpty(str))
            {
                m_lastList.Add(str);
                m_DeltaTimes = 0;
            }
            CheckApplicationFocusMaxCount();
        }

        protected override void OnCloseToDo()
        {
            
        }

        /// <summary>
        /// 获取tips的显示类型
        /// </summary>
        /// <returns></returns>
        public override EM_NewTipsShowType F_GetShowTipsType()
        {
            return EM_NewTipsShowType.Notice;
        }

        /// <summary>
        /// 获取tips类型
        /// </summary>
        /// <returns></returns>
        public override EM_TipsType F_GetTipsType()
        {
            return EM_TipsType.SystemNoticeTips;
        }
        #endregion

        #region Inner Method
        private void Update()
        {
            // Messages are shown one after another: the next one waits until AniFinish marks the
            // current one done.
            if (m_lastList.Count > 0 && m_bIsLastMsgEnd)
            {
                ShowItem(m_lastList[0]);
                m_lastList.RemoveAt(0);
            }
            DelayDestroy();
        }
        /// <summary>
        /// 显示一条广播
        /// </summary>
        private void ShowItem(string pStr)
        {
            // Loads NGUI's shared text settings from the template label so that
            // CalculatePrintedSize measures pStr as it will render.
            NGUIText.dynamicFont = TextManager.GetFont(m_Msg.FontType);
            NGUIText.bitmapFont = null;
            NGUIText.finalSize = m_Msg.defaultFontSize;
			NGUIText.rectWidth = FRAME_MAX_WIDTH;
			NGUIText.regionWidth = FRAME_MAX_WIDTH;
            NGUIText.finalSpacingX = m_Msg.spacingX;
            NGUIText.spacingY = m_Msg.spacingY;
            NGUIText.pixelDensity = 1f;
            NGUIText.fontScale = 1;
            NGUIText.finalLineHeight = (NGUIText.fontScale + NGUIText.spacingY) * NGUIText.fontScale;
            Vector2 v = NGUIText.CalculatePrintedSize(pStr);
            int TextWidth = (int)v.x;

            m_Msg.text = pStr;
            GameObject aniMsg = GameObject.Instantiate(m_Msg.gameObject);
            aniMsg.name = "msg_Label";
            aniMsg.transform.parent = m_Parent.transform;
            aniMsg.transform.localPosition = new Vector3(0.5f * m_BgWidth, 0, 0);
            aniMsg.transform.localEulerAngles = Vector3.zero;
            aniMsg.transform.localScale = Vector3.one;
			UILabel L = aniMsg.GetComponent<UILabel>();
			L.text= pStr;
            aniMsg.SetActive(true);

            m_bIsLastMsgEnd = false;
            TweenPosition _tween = aniMsg.GetComponent<TweenPosition>();
            _tween.from = new Vector3(0.5f * m_BgWidth, 0, 0);
            // Travel ends once the right end of the text has passed the left edge. For example,
            // with a strip 650 wide and text 350 wide, the label moves from 325 to -675, which is
            // 1000 units, so the duration is 1000 / 100 = 10 seconds.
            _tween.to = new Vector3(-0.5f * m_BgWidth - TextWidth, 0, 0);
            _tween.duration = (TextWidth + m_BgWidth) / m_MoveSpeed;
            m_ShowMsgs.Add(aniMsg);
            // AniFinish is scheduled through TimerHeap with the tween duration converted to
            // milliseconds, so the end of a message is tracked by the timer and not by the tween.
            TimerHeap.AddTimer((uint)(_tween.duration * 1000), 0, AniFinish, 0);
        }

        /// <summary>
        /// Only one message scrolls at a time, so the front of m_ShowMsgs is the clone whose scroll
        /// just ended.
        /// </summary>
        private void AniFinish()
        {
            m_bIsLastMsgEnd = true;
            UnityEngine.Object.Destroy(m_ShowMsgs[0]);
            m_ShowMsgs.RemoveAt(0);
        }

        /// <summary>
        /// 延迟销毁
        /// </summary>
        private void DelayDestroy()
        {
            if (m_lastList.Count == 0 && m_ShowMsgs.Count == 0)
            {
                m_DeltaTimes += Time.deltaTime;
                if (m_DeltaTimes >= m_DelayDestroy)
                {
                    Destroy(this.gameObject);
                }
            }
        }

        private void OnEventApplicationFocus(params object[] arg1)
        {
            // The first argument is the focus flag; only gaining focus records the time and trims
            // the queue.
            var bFocus = (bool)arg1[0];
            if (bFocus)
            {
                m_ApplicationFocusTime = DateTime.UtcNow.Ticks;
                CheckApplicationFocusMaxCount();
            }
        }

        private void CheckApplicationFocusMaxCount()
        {
            if (m_ApplicationFocusTime > 0)
            {
                // A tick is 100 ns, so 10,000,000 ticks is one second, and trimming applies only
                // within m_ApplicationFocusCheckLimitTime (10) seconds of regaining focus.
                if (DateTime.UtcNow.Ticks - m_ApplicationFocusTime < m_ApplicationFocusCheckLimitTime * 10000000L)
                {
                    int count = m_lastList.Count;
                    // Drops the oldest entries so that the newest m_MaxCount remain; with 5
                    // pending and a maximum of 2, three are removed from the front.
                    if (count > m_MaxCount)
                    {
                        for (int i = 0; i < count - m_MaxCount; ++i)
                        {
                            m_lastList.RemoveAt(0);
                        }
                    }
                }
            }
        }
        #endregion

        #region MonoEvent
        protected void Start()
        {
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ApplicationFocus.ToString(), OnEventApplicationFocus);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ApplicationFocus.ToString(), OnEventApplicationFocus);
        }

        #endregion

        #region Inner Data
        [SerializeField]
        UILabel m_Msg;
        [SerializeField]
        GameObject m_Parent;
        float m_DeltaTimes;

        /// <summary>
        /// Pending messages in arrival order.
        /// </summary>
        List<string> m_lastList = new List<string>();
        /// <summary>
        /// Label clones that are currently scrolling, oldest first.
        /// </summary>
        List<GameObject> m_ShowMsgs = new List<GameObject>();

        bool m_bIsLastMsgEnd = true;

        /// <summary>
        /// Tick count of the last focus gain; 0 means focus has not been regained yet, which turns
        /// trimming off.
        /// </summary>
        private long m_ApplicationFocusTime = 0;
        private int m_ApplicationFocusCheckLimitTime = 10;
        private int m_MaxCount = 2;
        #endregion
    }

}
