/*
 * Picks a random name row from the name table by id and reports how many rows the name table
 * holds.
 */
using System;

using MU.Base.DB;
using MU.Data.Config;
using UnityEngine;

public class CRandNameConfigDB : ConfigBase
{
	public CRandNameConfigDB()
	{
	}

	public override void F_InitConfigInfo()
	{
        InitRandNameInfo(1, 420);
	}
	public override void F_UnLoadNoUseConfigInfo()
	{
	}
    public CNamecfg InitRandNameInfo(int pStart = 1, int pEnd = 420)
    {
        // Unity's integer Range leaves out its upper bound, so the defaults draw ids 1 to 419.
        int randomId = UnityEngine.Random.Range(pStart, pEnd);
        return CfgManager.GetInstance().getCfgItemByKey<CNamecfg>(CNamecfg.TableName, randomId);
    }

    public int GetNameCount()
    {
        return CfgManager.GetInstance().getCfgCount(CNamecfg.TableName);
        
    }
}
