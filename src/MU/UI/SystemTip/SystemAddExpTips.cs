/*
 * Queues text strings and shows them as SystemTipsItem prefabs under m_Parent, one every 0.4
 * seconds. F_InitTipsInfo appends pPar[0]. Update instantiates the oldest through ShowExpTips and
 * destroys shown items once their m_bDestroy flag is set. DelayDestroy removes the tip after five
 * seconds with nothing waiting or on screen.
 */
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Define;

namespace MU.UI.SystemTip
{
    public class SystemAddExpTips : BaseTips
    {
        private float m_fBaseTipsCurTime = 0;
        private float m_DeltaTimes = 0;
        private float m_fBaseTipsTime = 0.4f;
        private List<string> m_LastExpTipsList = new List<string>();
        private List<SystemTipsItem> m_ExpTipsList = new List<SystemTipsItem>();
        [SerializeField] private GameObject m_Parent;
        [SerializeField]
        private GameObject m_ExpItem;
        private const float m_DelayDestroy = 5f;

        public override void F_InitTipsInfo(object[] pPar)
        {
            // pPar[0] must be a string, or the cast throws.
            if (pPar != null && pPar.Length > 0)
            {
                string mTips = (string)pPar[0];
                // The timer is preloaded only when nothing is on screen, so in that case the first
                // entry shows on the next frame. If items are still animating, the timer is zero,
                // and a new entry waits more than 0.4 seconds of frames.
                if (m_ExpTipsList.Count == 0 && m_fBaseTipsCurTime <= 0)
                {
                    m_fBaseTipsCurTime = m_fBaseTipsTime;
                }
                m_LastExpTipsList.Add(mTips);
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
            return EM_TipsType.SystemAddExpTips;
        }
        /// <summary>
        /// 生成一个文字
        /// </summary>
        /// <param name="Info"></param>
        private void ShowExpTips(string Info)
        {
            //生成一个文字
            GameObject obj = Instantiate(m_ExpItem);
            obj.transform.parent = m_Parent.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            SystemTipsItem sysAddExpItemScript = obj.GetComponent<SystemTipsItem>();
            // If the prefab lacks SystemTipsItem, the clone stays inactive and untracked, and only
            // an error is logged.
            if (sysAddExpItemScript != null)
            {
                sysAddExpItemScript.F_Init(Info);
                sysAddExpItemScript.Start();               
                m_ExpTipsList.Add(sysAddExpItemScript);
                obj.SetActive(true);
            }
            else
            {
                Debuger.LogError("没有找到SystemTipsItem脚本");
            }
        }
        void Update()
        {
            if (m_LastExpTipsList.Count > 0)
            {
                m_fBaseTipsCurTime += Time.deltaTime;
                if (m_fBaseTipsCurTime > m_fBaseTipsTime)
                {
                    ShowExpTips(m_LastExpTipsList[0]);
                    // Remove deletes the first equal string, which is the element at index 0 that
                    // was just shown, even when duplicates are queued.
                    m_LastExpTipsList.Remove(m_LastExpTipsList[0]);
                    m_fBaseTipsCurTime = 0;
                }
            }
            if (m_ExpTipsList.Count > 0)
            {
                int index = 0;
                // index advances only when nothing was removed, since Remove shifts the next item
                // into the current slot.
                while (index < m_ExpTipsList.Count)
                {
                    if (m_ExpTipsList[index].m_bDestroy)
                    {
                        SystemTipsItem temp = m_ExpTipsList[index];
                        m_ExpTipsList.Remove(temp);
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
            if (m_LastExpTipsList.Count == 0 && m_ExpTipsList.Count == 0)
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
