/*
 * Mirrors the Guild_Study icon tip state from the function-open model into the GuildStudyLevelUp
 * global value, once at start and again on each Guild_Study binding event. A separate GuildPacket
 * binding passes function-open events to the guild packet model without touching the stored value.
 */
using Core.MVC;
using MU.Scence.Battle;
using MU.Define;
using MU.Manager;
using MU.Guild;
namespace MU.UI
{
    public class CheckGuildStudyLevelUpView : View
    {
        private void Start()
        {
            InitEvent();
            OnGuildLevelUp();
        }

        private void InitEvent()
        {
            Init(FunctionOpenMgr.GetInstance().V_Model);
            BindModel(EM_FunctionType.Guild_Study, OnGuildLevelUp);
            BindModel(EM_QFunction.GuildPacket, OnFunctionOpen);
        }

        private void SetCanLevelUp(bool val)
        {
            DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.GuildStudyLevelUp, val.ToString());
        }

        private void OnGuildLevelUp(params object[] args)
        {
            bool val = FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(EM_FunctionType.Guild_Study);
            SetCanLevelUp(val);
        }

        private void OnFunctionOpen(params object[] args)
        {
            GuildMgr.GetInstance().v_model.V_GuildPacket.F_PacketFunctionOpen();
        }
    }
}
