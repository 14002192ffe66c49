/*
 * Keeps no state: init and unload do nothing, and each getter asks CfgManager for the mine task or
 * record row with the given key on every call.
 */
namespace MU.Data.Config
{
    public class CMineTaskConfigDB : MU.Base.DB.ConfigBase
    {
        public override void F_InitConfigInfo()
        {
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            
        }

        public CMineTask F_Get(int id)
        {
            return CfgManager.GetInstance().getCfgItemByKey<CMineTask>(CMineTask.TableName, id);
        }

        public CMineRecord F_GetRecord(int id)
        {
            return CfgManager.GetInstance().getCfgItemByKey<CMineRecord>(CMineRecord.TableName, id);
        }
    }
}
