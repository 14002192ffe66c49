/*
 * Carries a list of OblivionBuffDto entries. writing sends the count and then each entry through
 * the bean writer. reading takes the count and decodes that many entries.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	// MU.Data.Net.ResBuffInfosMessage
	public class ResBuffInfosMessage : Message
	{
		private List<OblivionBuffDto> _buffInfos = new List<OblivionBuffDto>();

		public List<OblivionBuffDto> buffInfos
		{
			get
			{
				return this._buffInfos;
			}
			set
			{
				this._buffInfos = value;
			}
		}

		public ResBuffInfosMessage()
		{
		}

		protected override bool writing()
		{
			base.writeShort(this.buffInfos.Count);
			for (int i = 0; i < this.buffInfos.Count; i++)
			{
				base.writeBean(this.buffInfos[i]);
			}
			return true;
		}

		public override int getId()
		{
			return 141204;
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
			int buffCount = base.readShort();
			for (int i = 0; i < buffCount; i++)
			{
				// Entries are appended to the list created at construction, so decoding into a
				// fresh instance yields exactly the sent entries.
				this.buffInfos.Add(base.readBean<OblivionBuffDto>());
			}
			return true;
		}
	}
}
