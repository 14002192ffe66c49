/*
 * Lazily created shared instance pairing the puppet network logic with its data model. With no
 * declared constructor, a public default one still exists beside GetInstance.
 */
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle
{
    public class PuppetMgr
    {
        //提供单例方法
        private static PuppetMgr m_Instance;

        public static PuppetMgr GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new PuppetMgr();
            }

            return m_Instance;
        }
        /// <summary>
        /// 分身网络控制器
        /// </summary>
        public PuppetNetLogic V_NetLogic = new PuppetNetLogic();

        /// <summary>
        /// 分身数据模型
        /// </summary>
        public PuppetModel V_Model = new PuppetModel();
    }
}
