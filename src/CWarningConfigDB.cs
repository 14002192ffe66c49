/*
 * Fetches report configuration rows straight from CfgManager by key on each request, so the init
 * and unload overrides have nothing to do.
 */
using MU.Base.DB;
using UnityEngine;
using MU.Data.Config;
/// <summary>
/// 举报的数据操作配置类
/// </summary>
public class CWarningConfigDB : ConfigBase 
{
    public CWarningConfigDB()
    {
    }

    public override void F_InitConfigInfo()
    {
    }

    public override void F_UnLoadNoUseConfigInfo()
    {

    }

    /// <summary>
    /// 获取指定的举报配置
    /// </summary>
    public CWarning F_GetWarning(int pId)
    {
        return CfgManager.GetInstance().getCfgItemByKey<CWarning>(CWarning.TableName, pId);
    }
}
