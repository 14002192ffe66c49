/*
 * Hides every direct child at Start, then shows them one at a time. After 1 s and every m_ShowTime
 * seconds, UpdateShow hides the previous child and shows the next. An extra tick at the end hides
 * the last child and wraps around.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MU.EffectMake
{
    /// <summary>
    /// 轮流显示子物体自动隐藏
    /// </summary>
    public class OrderShow : MonoBehaviour
    {
        //当前显示索引
        private int m_iShowIndex = 0;
        //轮流显示间隔
        public float m_ShowTime = 1;
        //物体列表
        private List<GameObject> m_ObjList = new List<GameObject>();
        void Start()
        {
            foreach (Transform t in transform)
            {
                t.gameObject.SetActive(false);
                // The list is captured once, so children added later are never shown.
                m_ObjList.Add(t.gameObject);
            }
            if (m_ShowTime <= 0)
            {
                m_ShowTime = 0.1f;
            }
            //轮流显示每个物体
            InvokeRepeating("UpdateShow", 1, m_ShowTime);
        }

     
        /// <summary>
        /// 更新显示
        /// </summary>
        void UpdateShow()
        {
            if (m_ObjList.Count > 0)
            {
                // With 3 children, the ticks show 0, then 1, then 2, then hide 2 and reset, then
                // show 0 again.
                if (m_iShowIndex >= 0 && m_iShowIndex < m_ObjList.Count)
                {
                    if (m_iShowIndex > 0)
                    {
                        m_ObjList[m_iShowIndex - 1].SetActive(false);
                    }

                    m_ObjList[m_iShowIndex].SetActive(true);

                    m_iShowIndex++;
                }
                else
                {
                    m_iShowIndex = 0;
                    m_ObjList[m_ObjList.Count - 1].SetActive(false);
                    Debug.Log("轮流显示完成!!!");
                }
            }

        }
        void Update()
        {
            //显示当前正在显示的指令
            if (Input.GetKeyDown(KeyCode.Space) && m_iShowIndex >= 0 && m_iShowIndex < m_ObjList.Count && m_ObjList[m_iShowIndex] != null)
            {
                // m_iShowIndex has already moved past the visible child, so this logs the child
                // that will be shown next.
                Debug.Log(m_ObjList[m_iShowIndex].name);
            }
        }
    }
}
