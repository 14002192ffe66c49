/*
 * Reads the sign configuration rows and filters them on each call, keeping no cache. F_GetSignById
 * walks every CSign row through CfgManager and gathers those whose q_id falls within an inclusive
 * range. F_GetSignTotalById does the same for CSignTotal rows, matching q_round exactly.
 */
using System.Collections.Generic;
using MU.Base.DB;
using MU.Data.Config;

/*----非自动生成标记，加上此标记后，自动生成不会覆盖当前文件----*/
public class CSignConfigDB : ConfigBase
{
    public CSignConfigDB()
    {
    }

    public override void F_InitConfigInfo ()
    {

    }

    public override void F_UnLoadNoUseConfigInfo ()
    {
    }

    /// <summary>
    /// 根据id范围取Sign
    /// </summary>
    /// <returns>CSign数组</returns>
    public List<CSign> F_GetSignById(int idMin, int idMax)
    {
        List<CSign> vList = new List<CSign>();
        CSign info = null;
        // The callback returns false for every row, whatever it matched.
        CfgManager.GetInstance ().Foreach<CSign>(CSign.TableName, ((Bean obj) => {
            info = (CSign)(object)obj;

            // Both bounds are inclusive: idMin 3 and idMax 5 keep q_id 3, 4 and 5, while idMin
            // greater than idMax keeps nothing.
            if (info.q_id >= idMin && info.q_id <= idMax)
            {
                vList.Add(info);
            }
            return false;
        }));
        // A new list is built on each call and comes back empty, not null, when nothing matches.
        return vList;
    }

    
    /// <summary>
    /// 根据轮次获取SignTotal
    /// </summary>
    /// <returns>CSignTotal数组</returns>
    public List<CSignTotal> F_GetSignTotalById(int id)
    {
        List<CSignTotal> vList = new List<CSignTotal>();
        CSignTotal info = null;
        CfgManager.GetInstance ().Foreach<CSignTotal>(CSignTotal.TableName, ((Bean obj) => {
            info = (CSignTotal)(object)obj;
            
            if (info != null && info.q_round == id)
            {
                vList.Add(info);
            }
            return false;
        }));
        return vList;
    }
}
