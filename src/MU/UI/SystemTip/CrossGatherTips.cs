/*
 * Puts incoming text lines into one of two capped queues, then shows them one at a time as
 * SystemExpItem prefabs under m_Parent. Type 1 lines use m_Itemshouhu, appear every 0.3 seconds
 * and have at most five waiting. Type 2 lines use m_Itemlueduo, appear at the m_ShowDelTime pace
 * and have at most twenty waiting. Update drains both queues and destroys items whose m_bDestroy
 * flag has been set by their position tween. DelayDestroy removes the whole tip after five idle
 * seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Scence.Battle;
using Core;

namespace MU.UI.SystemTip
{
    public class CrossGatherTips : BaseTips
    {
        private float m_fTime = 0;
        private float m_SecondFTime = 0;
        /// <summary>
        /// Static, so changing it sets the type 2 pace for every instance.
        /// </summary>
        public static float m_ShowDelTime = 0.5f;
        private Queue<string> m_CacheQueue = new Queue<string>();
        private Queue<string> m_SecondCacheQ = new Queue<string>();
        [SerializeField]
        private GameObject m_Parent;
        [SerializeField]
        private GameObject m_Itemshouhu;
        [SerializeField]
        private GameObject m_Itemlueduo;
        private float m_DeltaTimes = 0;
        private const float m_DelayDestroy = 5f;
        private List<SystemExpItem> m_TextList = new List<SystemExpItem>();
        private const int MAX_CACHE_NUM = 5;
        private const int MAX_SECOND_CACHE_NUM = 20;
        public override void F_InitTipsInfo(object[] pPar)
        {
            // pPar[0] must be a boxed int and every later element a string, with at least one
            // string present. A type other than 1 or 2 drops the strings but still resets the idle
            // timer.
            if (pPar != null && pPar.Length > 1)
            {
                int type = (int)pPar[0];
                List<string> tempVector = new List<string>();
                for (int i = 1; i < pPar.Length;i++ )
                {
                    tempVector.Add((string)pPar[i]);
                }
                if (type == 1)
			    {
                    
                    InitInfo(ref m_CacheQueue, ref tempVector, MAX_CACHE_NUM);
			    }
                else if (type == 2)
                {
                    InitInfo(ref m_SecondCacheQ, ref tempVector, MAX_SECOND_CACHE_NUM);
                }
                // Resetting here keeps a tip that is still receiving input from being destroyed.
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
            return EM_TipsType.CrossGatherTips;
        }
        private void ClearAll()
        {
            for (int i = 0; i < m_TextList.Count; ++i)
            {
                if (null != m_TextList[i])
                {
                    Destroy(m_TextList[i]);
                }
            }
            m_TextList.Clear();
        }
        void Update()
        {
            if (m_CacheQueue.Count > 0)
            {
                m_fTime += Time.deltaTime;
                // The check uses a strict >, so the value preloaded by InitInfo releases the first
                // line on the next frame with a nonzero deltaTime.
                if (m_fTime > 300/1000f)
                {
                    string tempStr = m_CacheQueue.Dequeue();
                    AddOneText(tempStr);
                    m_fTime = 0;
                }
            }
            if (m_SecondCacheQ.Count > 0)
            {
                m_SecondFTime += Time.deltaTime;
                if (m_SecondFTime > m_ShowDelTime)
                {
                    string tempStr = m_SecondCacheQ.Dequeue();
                    AddOneText2(tempStr);
                    m_SecondFTime = 0;
                }
            }
            if (m_TextList.Count > 0)
            {
                int index = 0;
                // index advances only when nothing was removed, because Remove shifts the next
                // item into the current slot.
                while (index < m_TextList.Count)
                {
                    if (m_TextList[index].m_bDestroy)
                    {
                        SystemExpItem temp = m_TextList[index];
                        m_TextList.Remove(temp);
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
            // Showing an item does not reset m_DeltaTimes; only F_InitTipsInfo does. The count
            // therefore covers only frames since the last input in which nothing was queued or on
            // screen.
            if (m_CacheQueue.Count == 0 && m_SecondCacheQ.Count == 0 && m_TextList.Count == 0)
            {
                m_DeltaTimes += Time.deltaTime;
                if (m_DeltaTimes >= m_DelayDestroy)
                {
                    Destroy(gameObject);
                }
            }
        }
        private void InitInfo(ref Queue<string> q, ref List<string> list, int iMaxNum)
        {
            // When this queue is empty and nothing is on screen, both pace timers are set to their
            // thresholds. The first line then appears on the next frame instead of after a full
            // interval.
            if (q.Count == 0 && m_TextList.Count == 0)
            {
                m_fTime = 300/1000f;
                m_SecondFTime = m_ShowDelTime;
            }
            for (int i = 0; i < list.Count; i++)
            {
                // When the queue is full, the oldest waiting line is dropped for each new one.
                // Example: with five waiting in the type 1 queue and three arriving, the queue
                // keeps the last two old lines and the three new ones.
                if (q.Count >= iMaxNum)
                {
                    q.Dequeue();
                }
                q.Enqueue(list[i]);
            }
        }
        private void AddOneText(string txt)
        {
            GameObject obj = Instantiate(m_Itemshouhu);
            obj.transform.parent = m_Parent.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            // The manual Start call hooks the finish callback before the item is tracked. A prefab
            // without SystemExpItem is still activated but never added to m_TextList, so Update
            // never destroys it.
            SystemExpItem sysExpItemScript = obj.GetComponent<SystemExpItem>();
            if (sysExpItemScript != null)
            {
                sysExpItemScript.F_Init(txt);
                sysExpItemScript.Start();
                m_TextList.Add(sysExpItemScript);
            }
            obj.SetActive(true);
        }
        private void AddOneText2(string txt)
        {
            GameObject obj = Instantiate(m_Itemlueduo);
            obj.transform.parent = m_Parent.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            SystemExpItem sysExpItemScript = obj.GetComponent<SystemExpItem>();
            if (sysExpItemScript != null)
            {
                sysExpItemScript.F_Init(txt);
                sysExpItemScript.Start();
                m_TextList.Add(sysExpItemScript);
            }
            obj.SetActive(true);
        }
    }
}
