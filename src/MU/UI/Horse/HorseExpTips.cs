/*
 * Queues tip strings and shows them one at a time as floating HorseExpItem copies of a template
 * object. F_InitTipsInfo appends strings to m_lastList. Each frame, Update spawns at most one item
 * under m_Parent once m_fTime has built up past 0.3 seconds, then destroys items whose position
 * tween has finished. F_EndAll drops only the waiting strings, so items already on screen still
 * play out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.Horse
{
    public class HorseExpTips : BaseMonoBehaviour
    {
        [SerializeField]
        private GameObject m_Parent;//提示内容的父类
        [SerializeField]
        private GameObject m_Item;	// 提示内容
        /// <summary>
        /// Seconds since the last spawn. It only advances while strings are waiting.
        /// </summary>
        private float m_fTime;
        /// <summary>
        /// Strings waiting to be shown, oldest first.
        /// </summary>
        private List<string> m_lastList = new List<string>();
        /// <summary>
        /// Spawned items that are still animating.
        /// </summary>
        private List<HorseExpItem> m_TextList = new List<HorseExpItem>();

        public void F_InitTipsInfo(params object[] pPar)
        {
            if (pPar != null && pPar.Length > 0)
            {
                List<string> list = new List<string>();
                for (int i = 0; i < pPar.Length; i++)
                {
                    // Every argument must be a string. Any other type throws InvalidCastException
                    // before anything is queued.
                    list.Add((string)pPar[i]);
                }
                // When nothing is waiting or showing, the timer is primed to 0.3. The next Update
                // then pushes it past 0.3, so the first tip appears at once instead of after a
                // delay.
                if (this.m_lastList.Count == 0 && this.m_TextList.Count == 0 && this.m_fTime <= 0f)
                {
                    this.m_fTime = 0.3f;
                }
                for (int i = 0; i < list.Count; i++)
                {
                    this.m_lastList.Add(list[i]);
                }
            }
        }
        public void F_EndAll()
        {
            this.m_lastList.Clear();
        }
        private void ClearAll()
        {
            for (int i = 0; i < this.m_TextList.Count; i++)
            {
                if (null != this.m_TextList[i])
                {
                    UnityEngine.Object.Destroy(this.m_TextList[i]);
                }
            }
            this.m_TextList.Clear();
        }
        private void Update()
        {
            if (this.m_lastList.Count > 0)
            {
                this.m_fTime += Time.deltaTime;
                if (this.m_fTime > 0.3f)
                {
                    GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.m_Item);
                    gameObject.transform.parent = this.m_Parent.transform;
                    gameObject.transform.localPosition = Vector3.zero;
                    gameObject.transform.localScale = Vector3.one;
                    HorseExpItem component = gameObject.GetComponent<HorseExpItem>();
                    if (component != null)
                    {
                        component.F_Init(this.m_lastList[0]);
                        // Registers the finish callback now so the item is flagged as soon as its
                        // position tween ends.
                        component.Start();
                        this.m_TextList.Add(component);
                    }
                    gameObject.SetActive(true);
                    this.m_lastList.Remove(this.m_lastList[0]);
                    // Resetting to zero spaces later tips at least 0.3 seconds apart.
                    this.m_fTime = 0f;
                }
            }
            if (this.m_TextList.Count > 0)
            {
                int index = 0;
                while (index < this.m_TextList.Count)
                {
                    // The index advances only when an item is kept, because removing an item
                    // shifts the next one into the same slot.
                    if (this.m_TextList[index].m_bDestroy)
                    {
                        HorseExpItem item = this.m_TextList[index];
                        this.m_TextList.Remove(item);
                        UnityEngine.Object.Destroy(item.gameObject);
                    }
                    else
                    {
                        index++;
                    }
                }
            }
        }
    }
}
