/*
 * Picks an effect resource path from the entity's skill model: traps use the model's hit effect,
 * while other entities need skill type 1 and use the skill key.
 */
namespace MU.Entity
{
    using MU.Data.Config;
    using MU.Define;
    using MU.Manager;
    using MU.Tool;

    public class GroundEff : EntityFight
    {
        public int V_SkillModelId;
        public int V_Dir;

        public override string F_GetResPath()
        {
            CSkillModel model = DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(this.V_SkillModelId, 1);
            if (base.V_Type == EM_EntityType.Trap)
            {
                if (model != null)
                {
                    this.m_ResPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.GameEff, model.q_hit_effect);
                }
            }
            else if ((model != null) && (model.q_skill_type == 1))
            {
                this.m_ResPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.GameEff, model.q_skill_key);
            }
            else
            {
                // Any other skill type, or a missing model, is only logged. The same happens for a
                // trap with no model. In these cases m_ResPath keeps its previous value and is
                // returned unchanged.
                Debuger.LogError("服务器发来的技能不是火墙类型，发来类型为：" + ((model != null) ? model.q_skill_type.ToString() : "null"));
            }
            return this.m_ResPath;
        }
    }
}
