/*
 * Displays queued talk messages one at a time, each one replacing the last, and declares a small
 * IconTipsInfo data class. F_InitTipsInfo appends strings to m_LastTalkTipsList. Update releases
 * the front entry once m_fTalkTipsCurTime exceeds m_fTalkTipsTime, and ShowTalk destroys any shown
 * items before spawning a SystemTipsItem for it. Items that set m_bDestroy are removed, and the
 * object destroys itself after five seconds with nothing queued or shown. Each new message and
 * each focus gain trim the backlog to the newest two entries within ten seconds of the app
 * regaining focus.
 */
using System;
using System.Collections.Generic;
using MU.Define;
using MU.Manager;
using Core.Panel;
using UnityEngine;

namespace MU.UI.SystemTip
{
    /// <summary>
    /// Holds a model id, a count, a quality and a rare value for an icon tip, all set once through
    /// the constructor.
    /// </summary>
    public class IconTipsInfo
    {
        public int v_modelId;
        public int v_num;
        public int v_quality;
        public byte v_Rare;

        public IconTipsInfo(int modelId, int num, int quality, byte rare)
        {
            v_modelId = modelId;
            v_num = num;
            v_quality = quality;
            v_Rare = rare;
        }
    }

    public class SystemJianHuTips : BaseTips
    {
        #region Def
        private const float m_DelayDestroy = 5f;
        #endregion

        #region Public Method

        /// <summary>
        /// tips需要的信息
        /// </summary>
        public override void F_InitTipsInfo(object[] pPar)
        {
            if (pPar != null && pPar.Length > 0)
            {
                string msg = (string)pPar[0];
                // With nothing on screen and a timer that is not positive, the timer is set to the
                // interval, so the deltaTime added by the next Update pushes it past the threshold
                // and the message shows at once.
                if (m_TalkTipsList.Count == 0 && m_fTalkTipsCurTime <= 0)
                {
                    m_fTalkTipsCurTime = m_fTalkTipsTime;
                }

                m_LastTalkTipsList.Add(msg);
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
            return EM_TipsType.SystemJianHuTips;
        }

        #endregion

        #region Inner Method
        /// <summary>
        /// 显示talk信息
        /// </summary>
        /// <param name="Info"></param>
        private void ShowTalk(string Info)
        {
            for (int i = 0; i < m_TalkTipsList.Count; i++)
            {
                // DestroyImmediate removes the previous item in this same frame, so an old and a
                // new message never render together.
                DestroyImmediate(m_TalkTipsList[i].gameObject);
            }
            m_TalkTipsList.Clear();
            GameObject go = GameObject.Instantiate(m_TalkItem);
            go.transform.parent = m_Parent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            SystemTipsItem cc = go.GetComponent<SystemTipsItem>();
            if (cc != null)
            {
                cc.F_Init(Info);
                cc.Start();
				// The item is tracked only when a SystemTipsItem exists; otherwise the clone is
				// never activated and an error is logged.
				m_TalkTipsList.Add(cc);
                go.SetActive(true);
            }
            else
            {             
                Debuger.LogError("没有找到SystemTipsItem脚本");
            }
        }

        /// <summary>
        /// 每帧逻辑
        /// </summary>
        private void Update()
        {
            if (m_LastTalkTipsList.Count > 0)
            {
                m_fTalkTipsCurTime += Time.deltaTime;
                // With m_fTalkTipsTime at 0, any positive deltaTime passes this check, so one
                // queued message is shown per frame, each replacing the one before.
                if (m_fTalkTipsCurTime > m_fTalkTipsTime)
                {
                    ShowTalk(m_LastTalkTipsList[0]);
                    m_LastTalkTipsList.Remove(m_LastTalkTipsList[0]);
                    m_fTalkTipsCurTime = 0;
                }
            }
			if (m_TalkTipsList.Count > 0)
			{
				// The index advances only when the item is kept, because a removal shifts the next
				// item into slot i.
				for (int i = 0; i < m_TalkTipsList.Count; )
				{
				    if (m_TalkTipsList[i].m_bDestroy)
				    {
				        SystemTipsItem item = m_TalkTipsList[i];
                        m_TalkTipsList.Remove(item);
				        Destroy(item.gameObject);
				    }
				    else
				    {
				        i++;
				    }
				}
			}
            DelayDestroy();
        }

        /// <summary>
        /// 延迟销毁
        /// </summary>
        private void DelayDestroy()
        {
			if (m_LastTalkTipsList.Count == 0 && m_TalkTipsList.Count == 0)
            {
                // Idle time accumulates only while nothing is queued or shown; a new message
                // resets it in F_InitTipsInfo.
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
                // One second is 10,000,000 ticks, so trimming applies only within
                // m_ApplicationFocusCheckLimitTime (10) seconds of regaining focus.
                if (DateTime.UtcNow.Ticks - m_ApplicationFocusTime < m_ApplicationFocusCheckLimitTime * 10000000L)
                {
                    int count = m_LastTalkTipsList.Count;
                    // Keeps the newest m_MaxCount entries; for example, 4 pending leaves the last
                    // 2.
                    if (count > m_MaxCount)
                    {
                        for (int i = 0; i < count - m_MaxCount; ++i)
                        {
                            m_LastTalkTipsList.RemoveAt(0);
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
        GameObject m_Parent;
        [SerializeField]
        GameObject m_TalkItem;
        /// <summary>
        /// Minimum seconds between shown messages.
        /// </summary>
        float m_fTalkTipsTime = 0;
        /// <summary>
        /// Seconds accumulated since the last message was shown.
        /// </summary>
        float m_fTalkTipsCurTime = 0;
        float m_DeltaTimes;


        List<string> m_LastTalkTipsList = new List<string>();
		List<SystemTipsItem> m_TalkTipsList = new List<SystemTipsItem>();


        /// <summary>
        /// Tick count of the last focus gain; 0 turns trimming off.
        /// </summary>
        private long m_ApplicationFocusTime = 0;
        private int m_ApplicationFocusCheckLimitTime = 10;
        private int m_MaxCount = 2;
        #endregion
    }
}
