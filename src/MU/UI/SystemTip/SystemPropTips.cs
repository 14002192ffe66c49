/*
 * Shows a column of prop lines that appear one at a time, and closes itself once idle.
 * F_InitTipsInfo filters incoming strings by their second space-separated word. It queues them in
 * m_lastList when nothing is queued or shown, or in m_nextList while lines are still showing.
 * Update moves m_nextList into m_lastList once every shown line is gone, spawns one line from
 * m_lastList every 0.2 seconds, removes lines whose item reports m_bDestroy, and then runs
 * DelayDestroy. The three lists and the two timers are state shared between these calls.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.Panel;
using MU.Define;

namespace MU.UI.SystemTip
{
    public class SystemPropTips : BaseTips
    {
        [SerializeField]
        GameObject m_Parent;
        [SerializeField]
        GameObject m_Item;

        /// <summary>
        /// Seconds since the last spawn; a line spawns once this passes 0.2.
        /// </summary>
        float m_fTime = 0f;
        /// <summary>
        /// Row of the next spawned line, with each row 30 units below the previous one. It returns
        /// to 0 whenever a new batch starts in m_lastList.
        /// </summary>
        int m_ItemIndex = 0;

        /// <summary>
        /// Lines waiting to be shown in the current batch, always taken from the front.
        /// </summary>
        private List<string> m_lastList = new List<string>();
        /// <summary>
        /// Lines that arrived while a batch was on screen; they wait here until m_TextList is
        /// empty.
        /// </summary>
        private List<string> m_nextList = new List<string>();
        List<SystemPropItem> m_TextList = new List<SystemPropItem>();

        /// <summary>
        /// Idle seconds counted by DelayDestroy; every non-empty F_InitTipsInfo call resets it.
        /// </summary>
        float m_DeltaTimes = 0f;
        const float m_DelayDestroy = 5f;

        public override void F_InitTipsInfo(object[] pPar)
        {
            if (null != pPar && pPar.Length > 0)
            {
                // pPar[0] must be a List<string>. Any other type throws on the cast, and a null
                // entry throws at Count.
                List<string> PropList = (List<string>)pPar[0];
                if (PropList.Count > 0)
                {
                    // Priming the timer at 0.2 when fully idle makes the first line spawn on the
                    // next Update, since any positive deltaTime lifts it past the threshold.
                    if (m_lastList.Count == 0 && m_TextList.Count == 0 && m_fTime <= 0f)
                    {
                        m_fTime = 0.2f;
                    }

                    // With nothing queued or shown, entries start a new batch directly. Otherwise
                    // the else branch holds them in m_nextList.
                    if (m_lastList.Count == 0 && m_TextList.Count == 0)
                    {
                        for (int i = 0; i < PropList.Count; i++)
                        {
                            string strTemp = PropList[i];
                            // The second word is the key for duplicate checks. For "a b c" the key
                            // is "b"; an entry with no space, such as "abc", splits into one part
                            // and is dropped.
                            string[] arrTemp = strTemp.Split(' ');
                            if (arrTemp.Length > 1)
                            {
                                int Count = m_TextList.Count;
                                bool bExist = false;
                                for (int j = 0; j < Count; j++)
                                {
                                    SystemPropItem item = m_TextList[j];
                                    // Contains is a substring test, so key "b" also matches a
                                    // label containing "bb".
                                    if (item.GetLabelString().Contains(arrTemp[1]))
                                    {
                                        bExist = true;
                                        break;
                                    }
                                }

                                Count = m_lastList.Count;

                                if (Count != 0)
                                {
                                    for (int j = 0; j < Count; j++)
                                    {
                                        if (m_lastList[j].Contains(arrTemp[1]))
                                        {
                                            bExist = true;
                                            break;
                                        }
                                    }
                                }

                                // An entry is added only if its key is in no shown label and no
                                // queued line. Repeats within one call are caught too, because
                                // earlier accepted entries are already in m_lastList.
                                if (!bExist)
                                {
                                    m_lastList.Add(PropList[i]);
                                }
                            }
                        }
                        m_ItemIndex = 0;
                    }
                    else
                    {
                        for (int i = 0; i < PropList.Count; i++)
                        {
                            string strTemp = PropList[i];
                            string[] arrTemp = strTemp.Split(' ');
                            if (arrTemp.Length > 1)
                            {
                                
                                int Count = m_TextList.Count;
                                bool bExist = false;
                                for (int j = 0; j < Count; j++)
                                {
                                    SystemPropItem item = m_TextList[j];
                                    if( item.GetLabelString().Contains(arrTemp[1]))
                                    {
                                        bExist = true;
                                        break;
                                    }
                                }

                                Count = m_lastList.Count;
                                if (Count != 0)
                                {
                                    for (int j = 0; j < Count; j++)
                                    {
                                        if (m_lastList[j].Contains(arrTemp[1]))
                                        {
                                            bExist = true;
                                            break;
                                        }
                                    }
                                }

                                // m_nextList itself is not searched here, so matching entries from
                                // separate calls can both wait there. They are checked again
                                // against m_lastList when Update moves them.
                                if (!bExist)
                                {
                                    m_nextList.Add(PropList[i]);
                                }
                            }                            
                        }                    
                    }

                    // Any non-empty input restarts the idle countdown, whether or not its entries
                    // were accepted.
                    m_DeltaTimes = 0f;
                }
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
            return EM_TipsType.SystemPropTips;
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
            // The held lines become a batch only after every shown line has been removed, so the
            // new batch starts again from row 0.
            if (m_TextList.Count == 0 && m_nextList.Count > 0)
            {
                int Count = m_nextList.Count;
                for (int i = 0; i < Count; i++)
                {
                    string strTemp = m_nextList[i];
                    string[] arrTemp = strTemp.Split(' ');
                    if (arrTemp.Length > 1)
                    {
                        int Count1 = m_TextList.Count;
                        bool bExist = false;
                        for (int j = 0; j < Count1; j++)
                        {
                            SystemPropItem item = m_TextList[j];
                            if (item.GetLabelString().Contains(arrTemp[1]))
                            {
                                bExist = true;
                                break;
                            }
                        }

                        Count1 = m_lastList.Count;
                        if (Count1 != 0)
                        {
                            for (int j = 0; j < Count1; j++)
                            {
                                if (m_lastList[j].Contains(arrTemp[1]))
                                {
                                    bExist = true;
                                    break;
                                }
                            }
                        }
                        if (!bExist)
                        {
                            m_lastList.Add(m_nextList[i]);
                        }
                    }
                }
                m_nextList.Clear();
                m_ItemIndex = 0;
            }

            if (m_lastList.Count > 0)
            {
                m_fTime += Time.deltaTime;
                if (m_fTime > 0.2f)
                {
                    // Each line gets its own empty wrapper at its row, so the item's position
                    // tween runs relative to that row. For example, m_ItemIndex 2 puts the wrapper
                    // at y = -60.
                    GameObject ParentObj = new GameObject();
                    ParentObj.transform.parent = m_Parent.transform;
                    ParentObj.transform.localPosition = new Vector3(0, m_ItemIndex * (-30), 0);
                    ParentObj.transform.localScale = Vector3.one;

                    GameObject obj = Instantiate(m_Item);
                    obj.transform.parent = ParentObj.transform;
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localScale = Vector3.one;
                    SystemPropItem item = obj.GetComponent<SystemPropItem>();
                    if (null != item)
                    {
                        item.gameObject.SetActive(true);
                        item.F_Init(m_lastList[0]);
                        // Called here so the finish callback that later sets m_bDestroy is
                        // registered.
                        item.Start();
                        m_TextList.Add(item);
                    }
                    obj.SetActive(true);
                    // Removes the first element equal to this string, which is the one just shown.
                    m_lastList.Remove(m_lastList[0]);
                    m_ItemIndex++;
                    m_fTime = 0f;
                }
            }

            if (m_TextList.Count > 0)
            {
                // i advances only when nothing was removed, because Remove shifts the next item
                // into slot i.
                for (int i = 0; i < m_TextList.Count; )
                {
                    if (m_TextList[i].m_bDestroy)
                    {
                        SystemPropItem item = m_TextList[i];
                        m_TextList.Remove(item);
                        // Destroying the wrapper also destroys the item under it.
                        Destroy(item.transform.parent.gameObject);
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
            // The countdown runs only while all three lists are empty. Only F_InitTipsInfo resets
            // it, so idle time before and after a batch adds up toward the 5 seconds.
            if (m_lastList.Count == 0 && m_nextList.Count == 0 && m_TextList.Count == 0)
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
