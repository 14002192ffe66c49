/*
 * Shows short experience messages from two independently paced queues, as spawned SystemExpItem
 * objects. F_InitTipsInfo takes a type code plus strings and passes them to InitInfo, which caps
 * each queue by dropping its oldest entries. Update releases one entry from a queue whenever that
 * queue's own timer passes its interval, spawns an item through AddOneText, and then destroys
 * items that have set m_bDestroy. The object removes itself after five seconds with both queues
 * and the item list empty.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.Panel;

namespace MU.UI.SystemTip
{
    /// <summary>
    /// 系统信息提示
    /// </summary>
    public class SystemExpTips : BaseTips
    {
        #region Def
        /// <summary>
        /// Idle seconds with no queued or live items before the object destroys itself.
        /// </summary>
        private const float m_DelayDestroy = 5f;
        /// <summary>
        /// Capacity of the type-1 queue.
        /// </summary>
        private const int MAX_CACHE_NUM = 5;
        /// <summary>
        /// Capacity of the type-2 queue.
        /// </summary>
        private const int MAX_SECOND_CACHE_NUM = 20;
        /// <summary>
        /// Interval in seconds between type-2 messages; it is static, so changing it affects every
        /// instance.
        /// </summary>
        public static float m_ShowDelTime = 0.5f;
        #endregion

        #region Public Method

        /// <summary>
        /// 创建经验信息提示
        /// </summary>
        /// <param name="pPar"></param>
        public override void F_InitTipsInfo(object[] pPar)
        {
            if (pPar != null && pPar.Length > 1)
            {
                // pPar[0] selects the queue (1 or 2) and the remaining elements are the messages.
                // Any other type value enqueues nothing but still resets the idle timer.
                int type = (int)pPar[0];

                List<string> list = new List<string>();
                for (int i = 1; i < pPar.Length; i++)
                {
                    list.Add((string)pPar[i]);
                }
                if (type == 1)
                {
                    InitInfo(ref m_CacheQueue, ref list, MAX_CACHE_NUM);
                }
                else if (type == 2)
                {
                    InitInfo(ref m_SecondCacheQ, ref list, MAX_SECOND_CACHE_NUM);
                }
                m_DeltaTimes = 0;
            }
        }

        protected override void OnCloseToDo()
        {
        }

        /// <summary>
        /// 获取tips的显示类型
        /// </summary>
        /// <returns></returns>
        public override MU.Define.EM_NewTipsShowType F_GetShowTipsType()
        {
            return MU.Define.EM_NewTipsShowType.Notice;
        }

        /// <summary>
        /// 获取tips类型
        /// </summary>
        /// <returns></returns>
        public override MU.Define.EM_TipsType F_GetTipsType()
        {
            return MU.Define.EM_TipsType.SystemExpTips;
        }
        #endregion

        #region override
        private void ClearAll()
        {
            for (int i = 0; i < m_TextList.Count; i++)
            {
                if (null != m_TextList[i])
                {
                    Destroy(m_TextList[i]);
                }
            }
            m_TextList.Clear();
        }

        private void Update()
        {
            if (m_CacheQueue.Count > 0)
            {
                m_fTime += Time.deltaTime;
                // Type-1 entries come out at most once per frame, spaced more than 0.3 seconds
                // apart.
                if (m_fTime > 0.3f)
                {
                    string str = m_CacheQueue.Dequeue();
                    AddOneText(str);
                    m_fTime = 0;
                }
            }

            if (m_SecondCacheQ.Count > 0)
            {
                m_SecondFTime += Time.deltaTime;
                if (m_SecondFTime > m_ShowDelTime)
                {
                    string str = m_SecondCacheQ.Dequeue();
                    AddOneText(str);
                    m_SecondFTime = 0;
                }
            }

            if (m_TextList.Count > 0)
            {
                // The index advances only when the item is kept, because a removal shifts the next
                // item into slot i.
                for (int i = 0; i < m_TextList.Count; )
                {
                    if (m_TextList[i].m_bDestroy)
                    {
                        SystemExpItem item = m_TextList[i];
                        m_TextList.Remove(item);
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

        private void DelayDestroy()
        {
            if (m_CacheQueue.Count == 0 && m_SecondCacheQ.Count == 0 && m_TextList.Count == 0)
            {
                m_DeltaTimes += Time.deltaTime;
                if (m_DeltaTimes >= m_DelayDestroy)
                {
                    Destroy(this.gameObject);
                }
            }
        }

        private void InitInfo(ref Queue<string> q, ref List<string> list, int iMaxNum)
        {
            // When this queue and the live item list are both empty, both timers are preset to
            // their thresholds, so the first entry appears on the next frame with a positive
            // deltaTime instead of after a full interval. Both timers are primed whichever queue
            // is being filled.
            if (q.Count == 0 && m_TextList.Count == 0)
            {
                m_fTime = 0.3f;
                m_SecondFTime = m_ShowDelTime;
            }
            for (int i = 0; i < list.Count; i++)
            {
                // A full queue drops its oldest entry before each add; for example, a type-1 queue
                // holding 5 that receives 2 more loses its 2 oldest.
                if (q.Count >= iMaxNum)
                {
                    q.Dequeue();
                }
                q.Enqueue(list[i]);
            }

        }

        private void AddOneText(string txt)
        {
            GameObject go = GameObject.Instantiate(m_Item);
            go.transform.parent = m_Parent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            SystemExpItem cc = go.GetComponent<SystemExpItem>();
            if (cc != null)
            {
                cc.F_Init(txt);     
                // Start is called directly, right after F_Init and before the clone is activated.
                cc.Start();
                // Only clones that carry a SystemExpItem are tracked and later cleaned up by
                // Update.
                m_TextList.Add(cc);
            }
            go.SetActive(true);
        }
        #endregion

        #region Inner Data
        [SerializeField]
        GameObject m_Parent;
        [SerializeField]
        GameObject m_Item;
        /// <summary>
        /// Seconds accumulated since the last type-1 release.
        /// </summary>
        float m_fTime = 0;
        /// <summary>
        /// Seconds accumulated since the last type-2 release.
        /// </summary>
        float m_SecondFTime = 0;
        private Queue<string> m_CacheQueue = new Queue<string>();
        private Queue<string> m_SecondCacheQ = new Queue<string>();
        List<SystemExpItem> m_TextList = new List<SystemExpItem>();
        float m_DeltaTimes;
        #endregion
    }
}
