/*
 * Message with id 140200 carrying a count-prefixed list of WelfareHallBean entries followed by an
 * addappedExp long. writing sends the count as a short and then each bean, while reading reads
 * that count and appends that many beans before reading the long. getQueue and getServer return
 * null.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResWelfareHallInfoMessage : Message
	{
		public ResWelfareHallInfoMessage()
		{
		}
		
		private System.Collections.Generic.List<Data.Net.WelfareHallBean> _infos = new System.Collections.Generic.List<Data.Net.WelfareHallBean>();
		
		public System.Collections.Generic.List<Data.Net.WelfareHallBean> infos
		{
			get
			{
				return this._infos;
			}
			set
			{
				this._infos = value;
			}
		}
		
		private long _addappedExp;
		
		public long addappedExp
		{
			get
			{
				return this._addappedExp;
			}
			set
			{
				this._addappedExp = value;
			}
		}
		
		protected override bool writing()
		{
			this.writeShort(this.infos.Count);
			for (int i = 0; i < this.infos.Count; i++)
			{
				this.writeBean(this.infos[i]);
			}
			this.writeLong(this.addappedExp);
			return true;
		}
		
		public override int getId()
		{
			return 140200;
		}
		
		public string getQueue()
		{
			return null;
		}
		
		public string getServer()
		{
			return null;
		}
		
		protected override bool reading()
		{
			int getInfos = this.readShort();
			for (int i = 0; i < getInfos; i++)
			{
				// Beans are appended to the list the instance already holds, which starts empty
				// for a new message.
				this.infos.Add(this.readBean<Data.Net.WelfareHallBean>());
			}
			this.addappedExp = this.readLong();
			return true;
		}
	}
}
