/*
 * Shows short text lines from a capped queue, one every 0.3 seconds, and closes itself after 5
 * idle seconds. F_InitTipsInfo treats each element of pPar as a string and enqueues it, dropping
 * the oldest once five are waiting. Update dequeues one line at a time, spawns a SystemExpItem for
 * it under m_Parent, removes items whose m_bDestroy is set, and then runs DelayDestroy.
 */
using UnityEngine;
using System.Collections;
using Core.Panel;
using MU.Define;
using System.Collections.Generic;

namespace MU.UI.SystemTip
{
    public class SystemSpTips : BaseTips
    {
        [SerializeField]
        GameObject m_Parent;
        [SerializeField]
        GameObject m_Item;

        float m_fTime = 0f;

        float m_DeltaTimes = 0f;
        const float m_DelayDestroy = 5f;
        private Queue<string> m_CacheQueue = new Queue<string>();
        /// <summary>
        /// When the queue is full, each new string evicts the oldest. For example, with 4 waiting
        /// and 3 arriving, the first fills slot 5 and the next two each drop one, leaving 5.
        /// </summary>
        private const int MAX_CACHE_NUM = 5;

        List<SystemExpItem> m_TextList = new List<SystemExpItem>();

        public override void F_InitTipsInfo(object[] pPar)
        {
            if (null != pPar && pPar.Length > 0)
            {
                List<string> ExpList = new List<string>();
                for (int i = 0; i < pPar.Length; i++)
                {
                    // Every element must be a string; any other type throws on the cast, while a
                    // null element is enqueued as null.
                    ExpList.Add((string)pPar[i]);
                }

                // Priming the timer at 0.3 when idle lets the first line spawn on the next Update.
                if (m_CacheQueue.Count == 0 && m_TextList.Count == 0 && m_fTime <= 0f)
                {
                    m_fTime = 0.3f;
                }

                for (int i = 0; i < ExpList.Count; i++)
                {
                    if (m_CacheQueue.Count >= MAX_CACHE_NUM)
                    {
                        m_CacheQueue.Dequeue();
                    }
                    m_CacheQueue.Enqueue(ExpList[i]);
                }

                m_DeltaTimes = 0f;
            }
        }

        protected override void OnCloseToDo()
        {
            
        }

        public override Define.EM_NewTipsShowType F_GetShowTipsType()
        {
            return EM_NewTipsShowType.Notice;
        }

        public override Define.EM_TipsType F_GetTipsType()
        {
            return EM_TipsType.SystemSPTips;
        }

        void ClearAll()
        {            
            for (int i = 0; i < m_TextList.Count; i++)
            {
                if( null != m_TextList[i])
                    Destroy(m_TextList[i]);
            }
            m_TextList.Clear();
        }

        void Update()
        {
            if (m_CacheQueue.Count > 0)
            {
                m_fTime += Time.deltaTime;

                if (m_fTime > 0.3f)
                {
                    string msg = m_CacheQueue.Dequeue();

                    GameObject obj = Instantiate(m_Item);
                    obj.transform.parent = m_Parent.transform;
                    // All lines spawn at the same local position; no row offset is applied.
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localScale = Vector3.one;
                    SystemExpItem item = obj.GetComponent<SystemExpItem>();
                    if (null != item)
                    {
                        item.F_Init(msg);
                        item.Start();
                        m_TextList.Add(item);
                    }                  
                    obj.SetActive(true);

                    m_fTime = 0f;
                }
            }

            if (m_TextList.Count > 0)
            {
                // The index advances only when no item was removed, because Remove shifts the next
                // item into slot i.
                for (int i = 0; i < m_TextList.Count; )
                {
                    if (m_TextList[i].m_bDestroy)
                    {
                        SystemExpItem item = m_TextList[i];
                        m_TextList.Remove(item);
                        // The item's own object is destroyed, since it has no wrapper parent here.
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

        void DelayDestroy()
        {
            // Idle time adds up while both the queue and the shown list are empty; only
            // F_InitTipsInfo resets it.
            if (m_CacheQueue.Count == 0 && m_TextList.Count == 0)
            {
                m_DeltaTimes += Time.deltaTime;
                if (m_DeltaTimes >= m_DelayDestroy)
                {
                    Destroy(this.gameObject);
                }
            }
        }
    }
}
