/*
 * Holds one arrow record and serializes it as a nested bean: a level int, a StarInfo bean, a
 * BowInfo bean, then a count-prefixed list of FightSpiritInfo beans. writing and reading walk
 * these fields in the same order, so the bytes one produces are what the other consumes. Changing
 * the order or type of a field in one method but not the other shifts every later field.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ArrowInfo : Bean
	{
		public ArrowInfo()
		{
		}
		
		private int _arrowlv;
		
		public int arrowlv
		{
			get
			{
				return this._arrowlv;
			}
			set
			{
				this._arrowlv = value;
			}
		}
		
		private Data.Net.StarInfo _starInfo;
		
		public Data.Net.StarInfo starInfo
		{
			get
			{
				return this._starInfo;
			}
			set
			{
				this._starInfo = value;
			}
		}
		
		private Data.Net.BowInfo _bowinfo;
		
		public Data.Net.BowInfo bowinfo
		{
			get
			{
				return this._bowinfo;
			}
			set
			{
				this._bowinfo = value;
			}
		}
		
		private System.Collections.Generic.List<Data.Net.FightSpiritInfo> _fightspiritList = new System.Collections.Generic.List<Data.Net.FightSpiritInfo>();
		
		public System.Collections.Generic.List<Data.Net.FightSpiritInfo> fightspiritList
		{
			get
			{
				return this._fightspiritList;
			}
			set
			{
				this._fightspiritList = value;
			}
		}
		
		protected override bool writing()
		{
			this.writeInt(this.arrowlv);
			this.writeBean(this.starInfo);
			this.writeBean(this.bowinfo);
			// The list length goes out first as a short, so reading knows how many beans follow.
			this.writeShort(this.fightspiritList.Count);
			for (int i = 0; i < this.fightspiritList.Count; i++)
			{
				this.writeBean(this.fightspiritList[i]);
			}
			return true;
		}
		
		protected override bool reading()
		{
			this.arrowlv = this.readInt();
			this.starInfo = this.readBean<Data.Net.StarInfo>();
			this.bowinfo = this.readBean<Data.Net.BowInfo>();
			int getfightspiritList = this.readShort();
			for (int i = 0; i < getfightspiritList; i++)
			{
				// Entries are appended to the list the instance already holds, which starts empty
				// for a new instance.
				this.fightspiritList.Add(this.readBean<Data.Net.FightSpiritInfo>());
			}
			return true;
		}
	}
}
