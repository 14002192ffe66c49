/*
 * Holds one invade-skill entry with its lock state, model id, looked-up config and two "new"
 * flags. It is built either from a model id, looked up through the skill config DB, or from a
 * config that supplies its id. F_Refresh reuses an instance for another id but leaves both "new"
 * flags untouched.
 */
using MU.Data.Config;
using MU.Manager;
namespace MU.Base.Ring
{ 
    public class RingCrossSerSkillData
    {
        public bool V_IsLock;
        public bool V_IsNewActive;
        public bool V_IsNewUnLock;
        public int V_ModelId;
        public CInvadeSkill cfg;
        public RingCrossSerSkillData(bool isLock, int modelId)
        {
            this.V_IsLock = isLock;
            this.V_ModelId = modelId;
            cfg = DBMgr.GetInstance().V_SkillConfigDB.F_GetInvadeSkillConfig(modelId);
        }
        public RingCrossSerSkillData(bool isLock, CInvadeSkill config)
        {
            this.V_IsLock = isLock;
            this.V_ModelId = config.q_id;
            cfg = config;
        }

        public void F_Refresh(bool isLock, int modelId)
        {
            this.V_IsLock = isLock;
            this.V_ModelId = modelId;
            cfg = DBMgr.GetInstance().V_SkillConfigDB.F_GetInvadeSkillConfig(modelId);
        }

        public void F_SetIsNew(bool v)
        {
            this.V_IsNewActive = v; 
        }

        public void F_SetIsNewUnLock(bool v)
        {
            this.V_IsNewUnLock = v;
        }
    }
}
