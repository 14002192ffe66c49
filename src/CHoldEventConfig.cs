/*
 * Loads the q_hold_event rows into DicConfig, a SortedList keyed by q_id, so enumeration runs in
 * ascending id order; unloading empties it.
 */
using System.Collections.Generic;
using UnityEngine;
using MU.Base.DB;
using MU.Data;
using MU.Data.Config;

public class CHoldEventConfig : ConfigBase
{
    #region 模块函数

    public CHoldEventConfig()
    { }

    public override void F_InitConfigInfo()
    {
        List<CHoldEvent> tmpList = CfgManager.GetInstance().getAllCfgItems<CHoldEvent>("q_hold_event");
        foreach (var tmpItem in tmpList)
        {
            // When ids repeat, the first row in the list is kept and later ones are skipped.
            if (!DicConfig.ContainsKey(tmpItem.q_id))
            {
                DicConfig.Add(tmpItem.q_id, tmpItem);
            }
        }
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        DicConfig.Clear();
    }
    #endregion

    #region MemberArgs
    public SortedList<int, CHoldEvent> DicConfig = new SortedList<int, CHoldEvent>();
    #endregion
}
