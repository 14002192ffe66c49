/*
 * Abstract base for config holders: subclasses load and unload their data, and ReadTable fetches a
 * whole table through CfgManager's singleton.
 */
using System.Collections.Generic;

namespace MU.Base.DB
{
    public abstract class ConfigBase
    {
        public abstract void F_InitConfigInfo();

        public abstract void F_UnLoadNoUseConfigInfo();

        public Dictionary<N, T> ReadTable<N, T>(string TableName) where T : Bean, new()
        {
            return CfgManager.GetInstance().getAllCfgItems<N, T>(TableName);
        }
    }
}
