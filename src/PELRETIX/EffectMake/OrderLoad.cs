/*
 * Cycles through every .prefab under m_ObjPath, one instance at a time. After 1 s and then every
 * m_ShowTime seconds, UpdateShow destroys the last instance and loads the next one; Space logs the
 * shown object's name.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

namespace MU.EffectMake
{
    public class OrderLoad : MonoBehaviour
    {
        private int m_iShowIndex = 0;
        public float m_ShowTime = 1;
        public string m_ObjPath = "Resources/skill";

        GameObject m_ShowObj;
        private List<string> m_PathList = new List<string>();

        void Start()
        {
            if (m_ShowTime <= 0)
            {
                m_ShowTime = 0.1f;
            }
            m_iShowIndex = 0;
            m_PathList = EffectCommon.GetFileList(m_ObjPath, ".prefab", true);
  
            InvokeRepeating("UpdateShow", 1, m_ShowTime);
        }

        void UpdateShow()
        {
            if (m_PathList.Count > 0)
            {
                if (m_iShowIndex >= 0 && m_iShowIndex < m_PathList.Count)
                {
                    // Index 0 means this is the first tick or the tick after the wrap-around,
                    // which already destroyed the object.
                    if (m_iShowIndex > 0 )
                    {
                        if (null != m_ShowObj)
                        {
                            Destroy(m_ShowObj);
                            m_ShowObj = null;
                        }
                    }
                    // Converts "Assets/Resources/skill/a.prefab" to "skill/a" for Resources.Load,
                    // assuming the folder lies under Assets/Resources.
                    string strTemp =  m_PathList[m_iShowIndex].Replace("Assets/Resources/", string.Empty);
                    strTemp = strTemp.Replace(".prefab", string.Empty);
                    var temObj = Resources.Load(strTemp);
                    if (temObj != null)
                    {
                        m_ShowObj = Instantiate(temObj) as GameObject;
                        // Removes the "(Clone)" suffix so Space logs the asset name.
                        m_ShowObj.name = temObj.name;
                    }

                    m_iShowIndex++;
                }
                else
                {
                    // Each pass ends with one empty tick before the list starts over.
                    m_iShowIndex = 0;
                    if (null != m_ShowObj)
                    {
                        Destroy(m_ShowObj);
                        m_ShowObj = null;
                    }
                    Debug.Log("轮流显示完成!!!");
                }
            }

        }
        void Update()
        {
            //显示当前正在显示的指令
            if (Input.GetKeyDown(KeyCode.Space) && m_ShowObj != null)
            {
                Debug.Log(m_ShowObj.name);
            }
        }
    }
}
