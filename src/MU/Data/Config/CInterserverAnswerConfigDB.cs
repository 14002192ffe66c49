/*
 * Loads the interserver answer table into a map by id at init, and looks rows up by id, returning
 * null for an unknown one.
 */
using System.Collections.Generic;
using MU.Base.DB;
using MU.Data;
using MU.Data.Config;

namespace MU.Data.Config
{
    public class CInterserverAnswerConfigDB : ConfigBase
    {
        #region 模块函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public CInterserverAnswerConfigDB()
        { }

        /// <summary>
        /// 读取配置信息
        /// </summary>
        public override void F_InitConfigInfo()
        {
            // Replaces the field's initial dictionary with the one ReadTable returns.
            m_InterserverAnswerDic = ReadTable<int, CInterserverAnswer>(CInterserverAnswer.TableName);
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            // The null check keeps unloading from throwing if the map is null.
            if (null != m_InterserverAnswerDic)
            {
                m_InterserverAnswerDic.Clear();
            }
        }

        #endregion



        /// <summary>
        /// 得到配置信息
        /// </summary>
        public CInterserverAnswer GetRecConfig(int pId)
        {
            if (m_InterserverAnswerDic.ContainsKey(pId))
            {
                return m_InterserverAnswerDic[pId];
            }
            return null;
        }

        #region MemberArgs
        private Dictionary<int, CInterserverAnswer> m_InterserverAnswerDic = new Dictionary<int, CInterserverAnswer>();
        #endregion
    }
}
