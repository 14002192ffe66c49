/*
 * Loads the VIP table into a map keyed by VIP level. While loading, it rebuilds the shared
 * UtilTip.V_VipStoneOpenList of the levels where the gem count rises. F_GetVipInfoByVipId rewrites
 * a record's escaped line breaks in place before returning it.
 */
using System;
using System.Collections.Generic;
using MU.Base.DB;
using UnityEngine;
using MU.Manager;
using MU.Data.Config;
using MU.UI;

public class CVIPConfigDB : ConfigBase 
{
    private Dictionary<int, CVip> m_map = new Dictionary<int, CVip>();

    public CVIPConfigDB()
    {
    }

    public Dictionary<int, CVip> M_map
    {
        get { return m_map; }
    }

    public override void F_InitConfigInfo()
    {
        InitAllVipCfg();
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        m_map.Clear();
    }
    /// <summary>
    /// 初始化VIP所有的配置信息
    /// </summary>
    private void InitAllVipCfg()
    {
        Dictionary<int, CVip> dicCfg = CfgManager.GetInstance().getAllCfgItems<int, CVip>(CVip.TableName);
        int vipLevel = 0;
        int stoneNum = 0;
        UtilTip.V_VipStoneOpenList.Clear();
        foreach (KeyValuePair<int, CVip> curPair in dicCfg)
        {
            int curLevel = curPair.Value.q_level;
            int curNum = curPair.Value.q_gem_num;
            // A stone entry is recorded only when both the gem count and the level exceed the last
            // recorded pair, in dictionary enumeration order. For example, rows (level 1, 1 gem),
            // (2, 1) and (3, 2) record levels 1 and 3.
            if (curNum > stoneNum && curLevel > vipLevel)
            {
                vipLevel = curLevel;
                stoneNum = curNum;
                VipStone curStone;
                curStone = new VipStone();
                curStone.V_StoneNum = curNum;
                curStone.V_VipLevel = curLevel;
                UtilTip.V_VipStoneOpenList.Add(curStone);
            }
            // Dictionary.Add throws on a repeated level, and m_map is not cleared here, so init
            // must run on an empty map.
            m_map.Add(curPair.Value.q_level, curPair.Value);
        }
    }
    /// <summary>
    /// 获取vip信息
    /// </summary>
    public CVip F_GetVipInfoByVipId(int VipId)
    {
        CVip rec = null;
        if (m_map.ContainsKey(VipId))
        {
            rec = m_map[VipId];
            F_ReplaceString(rec);
        }
        return rec;
    }

    /// <summary>
    /// 获取最后一个可查看的vip信息
    /// </summary>
    public CVip F_GetLastCVipRec()
    {
        // Looks up the key Count - 1, so it returns the highest level only when levels run from 0
        // without gaps; for example, levels 0 to 15 give level 15.
        return m_map[m_map.Count - 1];
    }

	/// <summary>
	/// 获取所有的vip信息
	/// </summary>
	public Dictionary<int,CVip> F_GetAllVipConfig()
	{
		return m_map;
	}
    /// <summary>
    /// 替换记录中需要转义的文字
    /// </summary>
    /// <param name="rec"></param>
    public void F_ReplaceString(CVip rec)
    {
        // Turns the two-character sequence backslash-n into a real line break. The record is
        // changed in place, so later calls find nothing left to replace.
        rec.q_vip_desc = rec.q_vip_desc.Replace("\\n", "\n");
        rec.q_renew_desc = rec.q_renew_desc.Replace("\\n", "\n");
        rec.q_vip_tips = rec.q_vip_tips.Replace("\\n", "\n");
        rec.q_now_level = rec.q_now_level.Replace("\\n", "\n");
        rec.q_next_level = rec.q_next_level.Replace("\\n", "\n");
    }
}
