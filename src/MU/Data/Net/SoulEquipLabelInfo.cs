/*
 * Bean pairing an int labelIndex with a counted list of EquipInfo beans;
 * ResGetSoulEquipDataMessage and ResOpenSoulEquipLabelMessage nest it.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{	
	public class SoulEquipLabelInfo : Bean
	{
		private int _labelIndex; 
		private List<EquipInfo> _equips = new List<EquipInfo>(); 
		public SoulEquipLabelInfo()
		{
		}
		 		 
			public int labelIndex
			{
				get{ return _labelIndex; }
				set{ _labelIndex = value; }
			}
		 		 
			public List<EquipInfo> equips
			{
				get{ return _equips; }
				set{ _equips = value; }
			}
		
		protected override bool writing()
		{
			writeInt(labelIndex);
			writeShort(equips.Count);
			for (int i=0; i<equips.Count; i++)
			{
				writeBean(equips[i]);
			}
			
			return true;
		}
		
		protected override bool reading()
		{
			labelIndex = readInt();
			// The equip count follows labelIndex; with two equips the reader reads the index, then
			// 2, then two EquipInfo beans appended in order.
			int equipsSize = readShort();
			for (int i=0; i<equipsSize; i++)
			{
				equips.Add(readBean<EquipInfo>());
			}
			return true;
		}
	}

}
