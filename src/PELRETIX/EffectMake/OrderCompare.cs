/*
 * Shows prefabs from two folders side by side, one pair per tick, for comparison. Start lists
 * every .prefab under each folder, then InvokeRepeating calls UpdateShow after 1 s and every
 * m_ShowTime seconds. Each tick destroys the previous pair and loads entry i of each list, the
 * first at x = 2 and the second at x = -2. The first list sets the length of a pass; Space logs
 * the first object's name.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

namespace MU.EffectMake
{
    /// <summary>
    /// 特效对比工具
    /// </summary>
    public class OrderCompare : MonoBehaviour
    {
        private int m_iShowIndex = 0;
        public float m_ShowTime = 1;
        public string m_ObjPath1 = "Resources/skill";
        public string m_ObjPath2 = "Resources/skill1";
     
        GameObject m_ShowObj1;
        GameObject m_ShowObj2;
        private List<string> m_PathList1 = new List<string>();
        private List<string> m_PathList2 = new List<string>();

        void Start()
        {
            // Keeps the repeat interval positive.
            if (m_ShowTime <= 0)
            {
                m_ShowTime = 0.1f;
            }
            m_iShowIndex = 0;
            m_PathList1 = EffectCommon.GetFileList(m_ObjPath1, ".prefab", true);
            m_PathList2 = EffectCommon.GetFileList(m_ObjPath2, ".prefab", true);
  
            InvokeRepeating("UpdateShow", 1, m_ShowTime);
        }

        void UpdateShow()
        {
            if (m_PathList1.Count > 0)
            {
                if (m_iShowIndex >= 0 && m_iShowIndex < m_PathList1.Count)
                {
                    // At index 0 nothing is left to destroy, because this is either the first tick
                    // or the tick after the wrap-around, which already destroyed both objects.
                    if (m_iShowIndex > 0 )
                    {
                        if (null != m_ShowObj1)
                        {
                            Destroy(m_ShowObj1);
                            m_ShowObj1 = null;
                        }
                        if (null != m_ShowObj2)
                        {
                            Destroy(m_ShowObj2);
                            m_ShowObj2 = null;
                        }
                    }
                    // Resources.Load wants a path relative to a Resources folder without
                    // extension, so "Assets/Resources/skill/a.prefab" becomes "skill/a"; this
                    // assumes the folder lies under Assets/Resources.
                    string strTemp =  m_PathList1[m_iShowIndex].Replace("Assets/Resources/", string.Empty);
                    strTemp = strTemp.Replace(".prefab", string.Empty);
                    var temObj = Resources.Load(strTemp);
                    if (temObj != null)
                    {
                        m_ShowObj1 = Instantiate(temObj) as GameObject;
                        m_ShowObj1.transform.localPosition = new Vector3(2, 0, 0);
                        // Using the asset name drops the "(Clone)" suffix that Instantiate adds.
                        m_ShowObj1.name = temObj.name;
                    }

                    // Pairs are matched by index only. If the second list is shorter, later ticks
                    // show only the first object, and extra second-list entries never appear.
                    if (m_iShowIndex < m_PathList2.Count)
                    {
                        string strTemp2 = m_PathList2[m_iShowIndex].Replace("Assets/Resources/", string.Empty);
                        strTemp2 = strTemp2.Replace(".prefab", string.Empty);
                        var temObj2 = Resources.Load(strTemp2);
                        if (temObj2 != null)
                        {
                            m_ShowObj2 = Instantiate(temObj2) as GameObject;
                            m_ShowObj2.transform.localPosition = new Vector3(-2, 0, 0);
                            m_ShowObj2.name = temObj2.name;
                        }
                    }

                    m_iShowIndex++;
                }
                else
                {
                    // The tick after the last pair clears both objects and resets, so each pass
                    // ends with one empty interval before starting over.
                    m_iShowIndex = 0;
                    if (null != m_ShowObj1)
                    {
                        Destroy(m_ShowObj1);
                        m_ShowObj1 = null;
                    }
                    if (null != m_ShowObj2)
                    {
                        Destroy(m_ShowObj2);
                        m_ShowObj2 = null;
                    }
                    Debug.Log("轮流显示完成!!!");
                }
            }

        }
        void Update()
        {
            //显示当前正在显示的指令
            if (Input.GetKeyDown(KeyCode.Space) && m_ShowObj1 != null)
            {
                Debug.Log(m_ShowObj1.name);
            }
        }
    }
}
