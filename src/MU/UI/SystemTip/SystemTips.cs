/*
 * Queues short system notices and shows them one at a time as stacked rows under a tweened parent.
 * F_InitTipsInfo adds each message to a pending list with a UTC tick stamp, and drops a repeat
 * that arrives within 0.2 seconds. Update moves the oldest pending entry on screen through
 * ShowBase once more than 0.2 seconds have passed, and removes rows whose m_bDestroy flag is set.
 * After 5 seconds with nothing pending or visible, the whole object destroys itself. Regaining
 * application focus trims the pending backlog to the newest four.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.Panel;
using MU.Manager;
using MU.Define;
using System;

namespace MU.UI.SystemTip
{
    /// <summary>
    /// 系统基础提示控件
    /// 一般是直接提示 小于3行的 有特色背景的
    /// </summary>
    public class SystemTips : BaseTips
    {
        /// <summary>
        /// 当前显示的行数
        /// </summary>
        [SerializeField]
        private int m_ShowLine = 3;
        /// <summary>
        /// Minimum gap in seconds between rows leaving the pending list; Update shows one only when
        /// the accumulated time exceeds it.
        /// </summary>
        private float m_fBaseTipsTime = 0.2f;
        private const float m_DelayDestroy = 5f;
        /// <summary>
        /// Vertical spacing between rows; row n is placed at -42*n under m_Parent.
        /// </summary>
        private const float CELLHEIGHT = 42.0f;
        [SerializeField]
        private TweenPosition m_Parent;

        [SerializeField]
        private GameObject m_BaseItem;
        private float m_fBaseTipsCurTime = 0f;
        /// <summary>
        /// Pending messages, oldest first; F_InitTipsInfo appends and Update takes index 0.
        /// </summary>
        private List<BaseTipsInfo> m_LastBaseTipsList = new List<BaseTipsInfo>();
        /// <summary>
        /// Rows on screen, oldest first; ShowBase trims this list against m_ShowLine before adding.
        /// </summary>
        private List<SystemTipsItem1> m_BaseTipsList = new List<SystemTipsItem1>();
        /// <summary>
        /// Seconds both lists have stayed empty; it is reset whenever a message is queued.
        /// </summary>
        private float m_DeltaTimes = 0;
        /// <summary>
        /// Slot for the next row; it only resets when no rows are visible, so it also sets the
        /// parent scroll offset.
        /// </summary>
        private int m_CurIndex = 0;
        /// <summary>
        /// Seconds within which a repeated or direct message is dropped.
        /// </summary>
        private double m_FilterTimes = 0.2;
        long m_ApplicationFocusTime = 0;
        int m_ApplicationFocusCheckLimitTime = 10;
        int m_MaxCount = 4;
        protected void Start()
        {
            // Paired with the removal in OnDestroy so the event manager keeps no handler for a
            // destroyed object.
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ApplicationFocus.ToString(), OnEventApplicationFocus);
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ApplicationFocus.ToString(), OnEventApplicationFocus);
        }

        /// <summary>
        /// pPar[0]: content  pPar[1]: isDirect
        /// </summary>
        public override void F_InitTipsInfo(params object[] pPar)
        {
            if (pPar != null && pPar.Length > 0)
            {

                string content = (string)pPar[0];
                bool isDirect = false;
                if (pPar.Length > 1)
                {
                    // The second argument is turned to text and parsed case-insensitively;
                    // unparsable text leaves isDirect false.
                    bool.TryParse(pPar[1].ToString(), out isDirect);
                }
                // Pre-charging the timer lets the first message of an idle burst appear on the
                // next Update instead of after 0.2 seconds.
                if (m_BaseTipsList.Count == 0 && m_fBaseTipsCurTime <= 0)
                {
                    m_fBaseTipsCurTime = m_fBaseTipsTime;
                }

                if (m_LastBaseTipsList != null && m_LastBaseTipsList.Count > 0)
                {
                    BaseTipsInfo lastinfo = m_LastBaseTipsList[m_LastBaseTipsList.Count - 1];
                    // Only the last pending entry is compared, so a repeat is queued again once
                    // that entry has been shown. A direct message is throttled whatever its text.
                    // Example: a repeat queued 0.1 s later gives TotalSeconds 0.1 < 0.2 and is
                    // dropped.
                    if (isDirect || lastinfo.v_Content.Equals(content))
                    {
                        var timespan = new TimeSpan(DateTime.UtcNow.Ticks - lastinfo.V_Datetime);
                        if (timespan.TotalSeconds < m_FilterTimes)
                        {
                            return;
                        }
                    }
                }
                BaseTipsInfo info = new BaseTipsInfo();
                info.v_Content = content;
                info.V_Datetime = DateTime.UtcNow.Ticks;
                m_LastBaseTipsList.Add(info);
                // Cancels any self-destroy countdown in progress.
                m_DeltaTimes = 0;
            }
        }

        protected override void OnCloseToDo()
        {
        }

        public override EM_NewTipsShowType F_GetShowTipsType()
        {
            return EM_NewTipsShowType.Notice;
        }

        public override EM_TipsType F_GetTipsType()
        {
            return EM_TipsType.SystemTips;
        }

        /// <summary>
        /// 增加一张基础提示卡牌
        /// </summary>
        /// <param name="Info"></param>
        void ShowBase(BaseTipsInfo Info)
        {
            bool isAdd = true;
            // For a show-once entry, nothing is added if a visible row already has the same text.
            if (Info.v_bShowOne)
            {
                for (int i = 0; i < m_BaseTipsList.Count; i++)
                {
                    if (m_BaseTipsList[i].V_Content == Info.v_Content)
                    {
                        isAdd = false;
                    }
                }
            }

            if (isAdd == true)
            {
                // The oldest row is destroyed to make room.
                if (m_BaseTipsList.Count >= m_ShowLine)
                {
                    Destroy(m_BaseTipsList[0].gameObject);
                    m_BaseTipsList.RemoveAt(0);
                }

                GameObject tmpObject = Instantiate(m_BaseItem);
                tmpObject.transform.parent = m_Parent.transform;
                tmpObject.transform.localPosition = new Vector3(0, -CELLHEIGHT * m_CurIndex, 0);
                tmpObject.transform.localScale = Vector3.one;

                SystemTipsItem1 itemTips = tmpObject.GetComponent<SystemTipsItem1>();

                if (itemTips != null)
                {
                    itemTips.F_Init(Info.v_Content);
                    itemTips.Start();//初始化
                    m_BaseTipsList.Add(itemTips);
                    tmpObject.SetActive(true);
                }
                else
                {
                    Debuger.LogError("没有找到SystemTipsItem脚本");
                }

                // From the third row on, the parent scrolls up one row. Example: at m_CurIndex 2
                // the row sits at -84 and the parent tweens from 0 to 42, so the row ends 42 below
                // the parent's start.
                if (m_CurIndex > 1)
                {
                    Vector3 from = new Vector3(0, (CELLHEIGHT) * (m_CurIndex - 2), 0);
                    Vector3 to = new Vector3(0, (CELLHEIGHT) * (m_CurIndex - 1), 0);
                    AniPos(from, to);
                }
                // This advances even when the prefab lacks the component.
                m_CurIndex++;
            }
        }

        void Update()
        {
            if (m_LastBaseTipsList.Count > 0)
            {
                m_fBaseTipsCurTime += Time.deltaTime;
                if (m_fBaseTipsCurTime > m_fBaseTipsTime)
                {
                    ShowBase(m_LastBaseTipsList[0]);
                    m_LastBaseTipsList.Remove(m_LastBaseTipsList[0]);
                    // Resetting to zero means each later row waits a full gap.
                    m_fBaseTipsCurTime = 0;
                }
            }
            if (m_BaseTipsList.Count > 0)
            {
                // The index advances only when nothing is removed, because a removal shifts the
                // next row into slot i.
                for (int i = 0; i < m_BaseTipsList.Count;)
                {
                    if (m_BaseTipsList[i].m_bDestroy == true)
                    {
                        SystemTipsItem1 stitips = m_BaseTipsList[i];
                        m_BaseTipsList.Remove(stitips);
                        Destroy(stitips.gameObject);
                    }
                    else
                    {
                        i++;
                    }
                }
            }
            DelayDestroy();
        }

        void DelayDestroy()
        {
            // Resets the stack so the next burst starts at row 0 with the parent back at zero.
            if (m_BaseTipsList.Count == 0)
            {
                m_CurIndex = 0;
                m_Parent.transform.localPosition = Vector3.zero;
            }
            if (m_LastBaseTipsList.Count == 0 && m_BaseTipsList.Count == 0)
            {
                m_DeltaTimes += Time.deltaTime;
                // After 5 idle seconds the tip object removes itself.
                if (m_DeltaTimes >= m_DelayDestroy)
                {
                    Destroy(this.gameObject);
                }
            }
        }

        void AniPos(Vector3 from, Vector3 to)
        {
            m_Parent.from = from;
            m_Parent.to = to;
            // Restarts the tween from the new start point every time.
            m_Parent.ResetToBeginning();
            m_Parent.Play(true);
        }

        void OnEventApplicationFocus(params object[] arg1)
        {
            // The first argument must be a bool; true means focus was gained.
            bool isShow = (bool)arg1[0];
            if (isShow)
            {
                m_ApplicationFocusTime = DateTime.UtcNow.Ticks;
                CheckApplicationFocusMaxCount();
            }
        }

        void CheckApplicationFocusMaxCount()
        {
            if (m_ApplicationFocusTime > 0)
            {
                // The 10 seconds are measured in ticks, at 10,000,000 per second. Here it runs
                // right after the stamp is set, so the check passes.
                if (DateTime.UtcNow.Ticks - m_ApplicationFocusTime < m_ApplicationFocusCheckLimitTime * (long)10000000)
                {
                    int len = m_LastBaseTipsList.Count;
                    if (len > m_MaxCount)
                    {
                        // Removing len - 4 entries from the front keeps the newest four; for
                        // example, 7 pending entries lose the oldest 3.
                        for (int i = 0; i < len - m_MaxCount; i++)
                        {
                            m_LastBaseTipsList.RemoveAt(0);
                        }
                    }
                }
            }
        }
    }
}
