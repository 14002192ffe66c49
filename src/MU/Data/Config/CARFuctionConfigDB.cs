/*
 * Indexes AR function rows and AR share rows by q_id. The skill lookups take the first function
 * row whose q_job matches and split its q_action string into ';' separated entries, then split
 * each entry on '_'. Field 0 of an entry is returned as the name and field 1 as the icon. The
 * share lookups filter share rows by parent id, and some also by q_name.
 */
using System;
using System.Collections.Generic;
using MU.Base.DB;
using UnityEngine;

namespace MU.Data.Config
{
    public class CARFuctionConfigDB : ConfigBase
    {
        Dictionary<int, CArFunction> m_DicArFunctions = new Dictionary<int, CArFunction>();
        Dictionary<int, CArShare> m_DicArShareS = new Dictionary<int, CArShare>();
        public CARFuctionConfigDB() { }

        public override void F_InitConfigInfo()
        {
            F_InitARFunctionConfig();
            F_InitArShareConfig();
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            m_DicArFunctions.Clear();
            m_DicArShareS.Clear();
        }

        void F_InitARFunctionConfig()
        {
            var arFuncList = CfgManager.GetInstance().getAllCfgItems<CArFunction>(CArFunction.TableName);
            foreach (var item in arFuncList)
            {
                // Add throws on a duplicate q_id, and init does not clear either dictionary, so a
                // second init needs an unload in between.
                m_DicArFunctions.Add(item.q_id, item);
            }
        }

        void F_InitArShareConfig()
        {
            var arShareList = CfgManager.GetInstance().getAllCfgItems<CArShare>(CArShare.TableName);
            foreach (var item in arShareList)
            {
                m_DicArShareS.Add(item.q_id, item);
            }
        }
        /// <summary>
        /// 获取随机绝招名称
        /// </summary>
        /// <returns>The random skill name B y job.</returns>
        /// <param name="job">Job.</param>
        public string GetRandomSkillNameBYJob(int job)
        {
            // Only the first row with a matching job in dictionary order is read, because every
            // branch inside the match returns.
            foreach (var _Value in m_DicArFunctions)
            {
                if (_Value.Value.q_job == job)
                {
                    string[] _actionList = _Value.Value.q_action.Split(';');
                    // Unity's integer Random.Range excludes its upper bound, so the index falls in
                    // 0 to Length-1.
                    int _randomIndex = UnityEngine.Random.Range(0, _actionList.Length);
                    if (_randomIndex <= _actionList.Length - 1)
                    {
                        // Split always yields at least one element, so an entry without '_'
                        // returns the whole entry.
                        return _actionList[_randomIndex].Split('_')[0];
                    }
                    else
                    {
                        return string.Empty;
                    }

                }
            }
            return string.Empty;
        }
        /// <summary>
        /// 通过job 和索引获取绝招名称
        /// </summary>
        /// <returns>The random skill name BY job and index.</returns>
        /// <param name="job">Job.</param>
        /// <param name="index">Index.</param>
        public string GetRandomSkillNameBYJobAndIndex(int job, int index)
        {
            foreach (var _Value in m_DicArFunctions)
            {
                if (_Value.Value.q_job == job)
                {
                    string[] _actionList = _Value.Value.q_action.Split(';');
                    // Only the upper bound is checked; a negative index passes and the array
                    // access throws.
                    if (index <= _actionList.Length - 1)
                    {
                        // With the sample string in the summary below, index 1 picks entry
                        // 72272_2452_11 and returns 72272.
                        return _actionList[index].Split('_')[0];
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// 72271_2451_10;72272_2452_11
        /// </summary>
        /// <returns>The killname icon BY job and index.</returns>
        /// <param name="job">Job.</param>
        /// <param name="index">Index.</param>
        public string GetkillNameIconBYJobAndIndex(int job, int index)
        {
            foreach (var _Value in m_DicArFunctions)
            {
                if (_Value.Value.q_job == job)
                {
                    string[] _actionList = _Value.Value.q_action.Split(';');
                    if (index <= _actionList.Length - 1)
                    {
                        // Field 1 is the icon part, 2452 for index 1 of the sample; an entry with
                        // no '_' makes this access throw.
                        return _actionList[index].Split('_')[1];
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据父id 获取列表
        /// </summary>
        /// <returns>The ar share listbypid.</returns>
        /// <param name="pid">Pid.</param>
        public List<CArShare> GetArShareListBypid(int pid)
        {
            // Builds a new list on each call; it is empty when no share row has this parent id.
            List<CArShare> m_list = new List<CArShare>();
            foreach (var _Value in m_DicArShareS)
            {
                if (pid == _Value.Value.q_pid)
                {
                    m_list.Add(_Value.Value);
                }
            }
            return m_list;
        }

        /// <summary>
        /// 根据父id 和 包名获取AR配置
        /// </summary>
        /// <returns>The ar sharebypid.</returns>
        /// <param name="pid">Pid.</param>
        /// <param name="bundId">Bund identifier.</param>
        public CArShare GetArShareBypid(int pid, string bundId)
        {
            // Returns the first share row in dictionary order that matches both parent id and
            // q_name, or null when none does.
            foreach (var _Value in m_DicArShareS)
            {
                if (pid == _Value.Value.q_pid && bundId == _Value.Value.q_name)
                {
                    return _Value.Value;
                }
            }
            return null;
        }


        public CArShare GetArShareByPackageName(int pid,string packageName)
        {
            foreach (var _Value in m_DicArShareS)
            {
                // Applies the same test as GetArShareBypid with the two checks in the other order,
                // so both return the same row.
                if (packageName == _Value.Value.q_name && pid == _Value.Value.q_pid)
                {
                    return _Value.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns every share row matching both parent id and q_name, not only the first.
        /// </summary>
        public List<CArShare> GetArShareListByPackageName(int pid,string packageName)
        {
            List<CArShare> m_list = new List<CArShare>();
            foreach (var _Value in m_DicArShareS)
            {
                if (packageName == _Value.Value.q_name && _Value.Value.q_pid == pid)
                {
                    m_list.Add(_Value.Value);
                }
            }
            return m_list;
        }
    }
}
