/*
 * Lazily created single instance that bundles the new artifact network logic with its data model,
 * both created by field initializers. The private constructor means GetInstance is the only way to
 * obtain it.
 */
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle
{
    public class NewArtifactMgr
    {
        #region 单例

        private static NewArtifactMgr m_Instance;

        private NewArtifactMgr()
        {
            
        }

        public static NewArtifactMgr GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new NewArtifactMgr();
            }
            return m_Instance;
        }

        #endregion

        /// <summary>
        /// 新神器网络控制器
        /// </summary>
        public NewArtifactNetLogic V_NetLogic = new NewArtifactNetLogic();

        /// <summary>
        /// 新神器数据模型
        /// </summary>
        public NewArtifactModel V_Model = new NewArtifactModel();
    }
}
