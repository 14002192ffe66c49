/*
 * Shows major system tips as stacked SystemMajorItem objects, releasing one queued string every
 * 0.8 seconds. F_InitTipsInfo appends the first argument to m_lastList. When the timer passes,
 * Update spawns an item for the front entry, and it removes items whose m_bDestroy flag is set.
 * After five seconds with no pending or live items, the tips object destroys itself.
 */
using System.Collections.Generic;
using Core.Panel;
using UnityEngine;

namespace MU.UI.SystemTip
{
    /// <summary>
    /// 系统重大提示系统
    /// </summary>
    public class SystemMajorTips : BaseTips
    {
        #region Def
        const float m_DelayDestroy = 5f;
        #endregion

        #region Public Method

        /// <summary>
        /// 创建面板信息
        /// </summary>
        /// <param name="pPar"></param>
        public override void F_InitTipsInfo(object[] pPar)
        {
            if (pPar != null && pPar.Length > 0)
            {
                // When idle, the timer is preset to 0.8 so the first tip appears on the next frame
                // instead of after a full delay; the 0.01 tolerance treats a near-zero timer as
                // reset.
                if (m_lastList.Count == 0 && m_TextList.Count == 0 && m_fTime <= 0.01f)
                {
                    m_fTime = 0.8f;
                }

                m_lastList.Add((string) pPar[0]);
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
            return MU.Define.EM_TipsType.SystemMajorTips;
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
            if (m_lastList.Count > 0)
            {
                m_fTime += Time.deltaTime;
                // Earlier items are not removed here, so several tips can be visible at once, each
                // one clearing itself when its tween ends.
                if (m_fTime > 0.8f)
                {
                    GameObject go = GameObject.Instantiate(m_Item);
                    go.transform.parent = m_Parent.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    SystemMajorItem cc = go.GetComponent<SystemMajorItem>();
                    if (cc != null)
                    {
                        cc.gameObject.SetActive(true);
                        cc.F_Init(m_lastList[0]);
                        cc.Start();
                        m_TextList.Add(cc);
                    }
                    go.SetActive(true);
                    m_lastList.Remove(m_lastList[0]);
                    m_fTime = 0;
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
                        SystemMajorItem t = m_TextList[i];
                        m_TextList.Remove(t);
                        Destroy(t.gameObject);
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
            if (m_lastList.Count == 0 && m_TextList.Count == 0)
            {
                // Idle time accumulates only while nothing is pending or live; new tips reset it
                // in F_InitTipsInfo.
                m_DeltaTimes += Time.deltaTime;
                if (m_DeltaTimes >= m_DelayDestroy)
                {
                    Destroy(this.gameObject);
                }
            }
        }
        #endregion

        #region Inner Data
        [SerializeField]
        GameObject m_Parent;
        [SerializeField]
        GameObject m_Item;
        /// <summary>
        /// Seconds since the last tip was spawned.
        /// </summary>
        float m_fTime = 0;
        List<string> m_lastList = new List<string>();
        List<SystemMajorItem> m_TextList = new List<SystemMajorItem>();
        float m_DeltaTimes;
        #endregion


    }
}
