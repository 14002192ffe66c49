/*
 * Queues achievement data and shows it as AchieveCompleteTip prefabs under m_Parent, one every
 * half second. F_InitTipsInfo wraps pPar[1] in an AchieveTipsInfo and appends it. Update
 * instantiates the oldest entry through ShowAchieve, then destroys shown items whose m_bDestroy
 * flag is set. DelayDestroy removes the whole tip after five seconds with nothing waiting or on
 * screen.
 */
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.UI.Achievement;

namespace MU.UI.SystemTip
{
    /// <summary>
    /// Holds one queued achievement until ShowAchieve displays it.
    /// </summary>
    public class AchieveTipsInfo
    {
        public CAchieveData v_Achieve;
    }

    public class SystemAchieveTips : BaseTips
    {
        private float m_fAchieveTipsCurTime = 0;
        private float m_DeltaTimes = 0;
        private float m_fAchieveTipsTime = 0.5f;
        private List<AchieveTipsInfo> m_LastAchieveTipsList = new List<AchieveTipsInfo>();
        private List<AchieveCompleteTip> m_AchieveTipsList = new List<AchieveCompleteTip>();
        [SerializeField]
        private GameObject m_Parent;
        [SerializeField]
        private GameObject m_AchieveItem;
        private const float m_DelayDestroy = 5f;
        public override void F_InitTipsInfo(object[] pPar)
        {
            // Needs at least two elements. The data is read from pPar[1], which must be a
            // CAchieveData or the cast throws; pPar[0] is ignored.
            if (pPar == null || pPar.Length <= 1)
            {
                return;
            }
            if (pPar != null && pPar.Length > 1)
            {
                // With nothing on screen and no interval under way, the timer is set to its
                // threshold so Update shows the entry on its next frame.
                if (m_AchieveTipsList.Count == 0 && m_fAchieveTipsCurTime <= 0)
                {
                    m_fAchieveTipsCurTime = m_fAchieveTipsTime;
                }
                AchieveTipsInfo temp = new AchieveTipsInfo();
                temp.v_Achieve = (CAchieveData)pPar[1];
                m_LastAchieveTipsList.Add(temp);
                // Covers the case the first check skips: tips still on screen but nothing waiting.
                // The timer is zero whenever the queue is empty, because Update resets it on each
                // show and advances it only while entries wait. Example: one tip still animating,
                // queue empty, timer 0, so the timer is set to 0.5 and the next Update exceeds 0.5
                // and shows the entry.
                if (m_LastAchieveTipsList.Count == 1 && m_fAchieveTipsCurTime <= 0)
                {
                    //这个时候需要立刻显示，因为此时的下一帧就不知道要过多长时间了
                    m_fAchieveTipsCurTime = m_fAchieveTipsTime;
                }
                // Each new entry restarts the five-second idle countdown.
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
            return EM_TipsType.SystemAchieveTips;
        }
        /// <summary>
        /// 生成一个文字
        /// </summary>
        /// <param name="Info"></param>
        private void ShowAchieve(AchieveTipsInfo Info)
        {
            GameObject obj = Instantiate(m_AchieveItem);
            obj.transform.parent = m_Parent.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            AchieveCompleteTip sysAchieveItemScript = obj.GetComponent<AchieveCompleteTip>();
            // If the prefab lacks the component, the clone stays inactive and untracked, and only
            // an error is logged.
            if (sysAchieveItemScript != null)
            {
                sysAchieveItemScript.F_Init(Info.v_Achieve);
                sysAchieveItemScript.Start();             
                m_AchieveTipsList.Add(sysAchieveItemScript);
                obj.SetActive(true);
            }
            else
            {
                Debuger.LogError("没有找到AchieveCompleteTip脚本");
            }
        }
        void Update()
        {
            if (m_LastAchieveTipsList.Count > 0)
            {
                m_fAchieveTipsCurTime += Time.deltaTime;
                // The check is a strict > against 0.5, so starting from a zero timer the next
                // entry waits just over half a second.
                if (m_fAchieveTipsCurTime > m_fAchieveTipsTime)
                {
                    ShowAchieve(m_LastAchieveTipsList[0]);
                    m_LastAchieveTipsList.Remove(m_LastAchieveTipsList[0]);
                    m_fAchieveTipsCurTime = 0;
                }
            }
            if (m_AchieveTipsList.Count > 0)
            {
                int index = 0;
                // index advances only when nothing was removed, since Remove shifts the next item
                // into the current slot.
                while (index < m_AchieveTipsList.Count)
                {
                    if (m_AchieveTipsList[index].m_bDestroy)
                    {
                        AchieveCompleteTip temp = m_AchieveTipsList[index];
                        m_AchieveTipsList.Remove(temp);
                        Destroy(temp.gameObject);
                    }
                    else
                    {
                        index++;
                    }
                }
            }
            DelayDestroy();
        }
        void DelayDestroy()
        {
            // m_DeltaTimes grows only while both lists are empty, and only F_InitTipsInfo resets
            // it.
            if (m_LastAchieveTipsList.Count == 0 && m_AchieveTipsList.Count == 0)
            {
                m_DeltaTimes += Time.deltaTime;
                if (m_DeltaTimes >= m_DelayDestroy)
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}
