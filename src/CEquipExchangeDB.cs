/*
 * Holds the equipment exchange table keyed by int id. F_InitConfigInfo replaces the map with the
 * whole table from the config manager, and unloading clears it.
 */
using System.Collections.Generic;
using MU.Base.DB;
using MU.Data.Config;

public class CEquipExchangeDB : ConfigBase
{
	private Dictionary<int, CEquipExchange> m_map = new Dictionary<int, CEquipExchange>();

	public CEquipExchangeDB()
	{
	}


	public Dictionary<int, CEquipExchange> M_map
	{
		get
		{
			return this.m_map;
		}
	}

	public override void F_InitConfigInfo()
	{
		InitAllExchangeInfo();
	}

	public override void F_UnLoadNoUseConfigInfo()
	{
		m_map.Clear();
	}

	private void InitAllExchangeInfo()
	{
		m_map = CfgManager.GetInstance().getAllCfgItems<int, CEquipExchange>(CEquipExchange.TableName);
	}
}
