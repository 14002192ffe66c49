/*
 * Fighting entity for a guard whose model resource path is resolved from the item config of
 * V_ModelId and cached until that id changes.
 */
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Entity;
using MU.Tool;
namespace MU.Base.Guard
{
    public class CGuardBase : EntityFight
    {
        public int V_ModelId; //守护神模型

        /// <summary>
        /// Starts at -1 so the first F_GetResPath call looks up the config.
        /// </summary>
        private int m_LastModelId = -1;
        public CGuardBase()
            : base()
        {

        }

        public override string F_GetResPath()
        {
            if (m_LastModelId != V_ModelId)
            {
                CItem itemInfo = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(V_ModelId, 0);
                if (itemInfo != null)
                {
                    m_ResPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.RoleGuard, itemInfo.q_equip_resource);
                }

                // Recorded even when the item config is missing, so the lookup is not retried and
                // the earlier m_ResPath is returned until V_ModelId changes.
                m_LastModelId = V_ModelId;
            }
            return m_ResPath;
        }

        /// <summary>
        /// 守护神攻击动画速度
        /// </summary>
        public override float F_GetAttackAccAnimSpeed()
        {
            return 1.0f;
        }
    }
}
