using MU.Base.DB;

namespace MU.Data.Config
{
    /// <summary>
    /// Holder DBMgr loads and unloads with the others. No file reads a dynamic map block table
    /// through it, so it holds no rows.
    /// </summary>
    public class CDynamicMapBlockConfigDB : ConfigBase
    {
        public CDynamicMapBlockConfigDB()
        {
        }

        public override void F_InitConfigInfo()
        {
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
        }
    }
}
