/*
 * Loads the global settings table, the UI mutex table and the loading tips at initialization.
 * While loading globals it pushes one global value into AssetManager's maximum load size, then
 * asks EntityPool to set its pool size. Lookups return null on a miss, and GetGlobalConfig also
 * logs an error. UI camera rows and the sacred-person map positions are built lazily on first
 * request. A loading tip is picked at random by weight from the tips whose level range covers the
 * given level.
 */
using System;
using System.Collections.Generic;
using MU.Base.DB;
using UnityEngine;
using Core.Asset;
using MU.Define;
using MU.Manager;

namespace MU.Data.Config
{
    /// <summary>
    /// The configuration database for global config
    /// </summary>
    public class CGlobalConfigDB : ConfigBase
    {
        public CGlobalConfigDB() { }
        private Dictionary<int, CGlobal> m_dic = new Dictionary<int, CGlobal>();
        private Dictionary<int, CUiMutex> m_UIDic = new Dictionary<int, CUiMutex>();

        public override void F_InitConfigInfo()
        {
            // InitGlobalValue indexes m_dic directly, so the global table must contain ID 893.
            // Otherwise initialization throws KeyNotFoundException before the tips and mutex
            // tables are read.
            InitGlobalValue();
            m_LoadingTipsDict = ReadTable<int, CLoadingTips>(CLoadingTips.TableName);
            m_UIDic = ReadTable<int, CUiMutex>(CUiMutex.TableName);
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            // Loading tips and the sacred-person position cache are left as they are; the UI
            // camera table reloads on its next lookup because the cleared dictionary is empty.
            m_UIDic.Clear();
            m_dic.Clear();
            m_UICameraDict.Clear();
        }

        void InitGlobalValue()
        {
            m_dic = CfgManager.GetInstance().getAllCfgItems<int, CGlobal>(CGlobal.TableName);
            //采用池来缓存对象时，目前其池大小是无限制的，所以此处时为了进行内存优化，不超过此值
            AssetManager.GetInstance().V_MaxLoadSize = m_dic[893].q_int_value;//此处的globalId非常重要
            EntityPool.GetInstance().F_SetPoolSize();
        }

        public CGlobal GetGlobalConfig(int id)
        {
            if (m_dic.ContainsKey(id))
            {
                return m_dic[id];
            }
            Debuger.LogError("公共设置信息没有找到，id为：" + id);
            return null;
        }


        /// <summary>
        /// 获取互斥窗口
        /// </summary>
        /// <returns>互斥窗口</returns>
        /// <param name="pId">窗口ID</param>
        private CUiMutex GetMutex(EM_WinType pId)
        {
            int iId = (int)pId;
            if (m_UIDic.ContainsKey(iId))
            {
                return m_UIDic[iId];
            }
            return null;
        }

        public string F_GetUIMutexInfo(EM_WinType pWinId)
        {
            CUiMutex info = GetMutex(pWinId);
            if (info != null)
            {
                return info.q_close_ui;
            }
            return null;
        }

        private Dictionary<int, CUiCamera> m_UICameraDict = new Dictionary<int, CUiCamera>();
        private void InitUICameraConfigInfo()
        {
            m_UICameraDict = CfgManager.GetInstance().getAllCfgItems<int, CUiCamera>(CUiCamera.TableName);
        }
        public CUiCamera F_GetUICameraInfo(int id)
        {
            if (m_UICameraDict.Count == 0)
            {
                InitUICameraConfigInfo();
            }
            if (m_UICameraDict.ContainsKey(id))
            {
                return m_UICameraDict[id];
            }
            return null;
        }

        private Dictionary<int, CLoadingTips> m_LoadingTipsDict = new Dictionary<int, CLoadingTips>();
        public CLoadingTips F_GetLoadjngTipsInfo(int lv)
        {
            if (m_LoadingTipsDict.Count > 0)
            {
                // weightDict maps each running total to a tip ID. With matching tips A (weight 3)
                // and B (weight 5), it holds 3→A and 8→B with a total of 8. A draw of 5 from [0,
                // 8) fails 5 < 3 and passes 5 < 8, so B is picked.
                Dictionary<int, int> weightDict = new Dictionary<int, int>();
                int totalWeight = 0;
                foreach (CLoadingTips lt in m_LoadingTipsDict.Values)
                {
                    if (lt.q_min_level <= lv && lt.q_max_level >= lv)
                    {
                        totalWeight += lt.q_weight;
                        weightDict[totalWeight] = lt.q_id;
                    }
                }

                // If no tip matches the level, or every matching weight is 0, the method returns
                // null.
                if (totalWeight > 0)
                {
                    int random = UnityEngine.Random.Range(0, totalWeight);
                    foreach (int weight in weightDict.Keys)
                    {
                        if (random < weight)
                        {
                            if (m_LoadingTipsDict.ContainsKey(weightDict[weight]))
                            {
                                return m_LoadingTipsDict[weightDict[weight]];
                            }
                        }
                    }
                }
            }

            return null;
        }

        private Dictionary<int, Vector2> _sacredPerson2MapPos = null;
        public Vector2 GetMapPosBySacredPersonConfigId(int vConfigId)
        {
            if (_sacredPerson2MapPos == null)
            {
                // Built once from global 784, whose string value holds ';'-separated id_x_y
                // entries, so "12_100_200" maps 12 to (100, 200). Each entry needs three integer
                // parts separated by '_', and a repeated id keeps its last position.
                _sacredPerson2MapPos = new Dictionary<int, Vector2>();
                CGlobal info = GetGlobalConfig(784);
                string[] ary = info.q_string_value.Split(';');
                foreach (string vStr in ary)
                {
                    string[] arr = vStr.Split('_');
                    _sacredPerson2MapPos[int.Parse(arr[0])] = new Vector2(int.Parse(arr[1]), int.Parse(arr[2]));
                }
            }
            Vector2 vResult;
            // An unknown ID is logged and yields the default Vector2, which is (0, 0).
            if (!_sacredPerson2MapPos.TryGetValue(vConfigId, out vResult))
                Debuger.LogError("can not find pos by id:" + vConfigId);
            return vResult;
        }
    }
}
