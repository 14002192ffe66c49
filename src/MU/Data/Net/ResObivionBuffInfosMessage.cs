/*
 * Carries a count-prefixed list of OblivionBuffDto entries through the Message base. It uses the
 * same layout as ResBuffInfosMessage but a different getId number.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	// MU.Data.Net.ResObivionBuffInfosMessage
	public class ResObivionBuffInfosMessage : Message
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

		public ResObivionBuffInfosMessage()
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
			return 142204;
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
			// The count read here sets how many entries are decoded. An instance that already
			// holds entries keeps them and gets the new ones appended.
			int buffInfoCount = base.readShort();
			for (int i = 0; i < buffInfoCount; i++)
			{
				this.buffInfos.Add(base.readBean<OblivionBuffDto>());
			}
			return true;
		}
	}
}
