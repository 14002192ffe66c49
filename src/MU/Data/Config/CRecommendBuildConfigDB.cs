/*
 * Keeps no cache: each lookup walks the recommend-build table and returns the first row matching
 * both job and level, or null if no row does.
 */
using MU.Base;
using MU.Base.DB;
namespace MU.Data.Config
{
    public class CRecommendBuildConfigDB : ConfigBase
    {
        public CRecommendBuildConfigDB()
        {
        }

        public override void F_InitConfigInfo()
        {
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            
        }
        public CRecommendBuild  GetRecommendBuildConfig(int job,int level)
        {
            CRecommendBuild info = null;
            CfgManager.GetInstance().Foreach<CRecommendBuild>(CRecommendBuild.TableName, delegate(Bean obj)
            {
                if ((obj as CRecommendBuild).job == job
                    && (obj as CRecommendBuild).level == level)
                {
                    info = obj as CRecommendBuild;
                    // Returning true ends the walk at the first match, so later rows with the same
                    // job and level are never returned.
                    return true;
                }
                return false;
            });
            return info;
        }
    }
}
