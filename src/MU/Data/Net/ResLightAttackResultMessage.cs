/*
 * Message with a long fightId and a list of long fighterIds. The list goes out as a short count
 * followed by each id, reading appends that many ids in the order received, and getId returns
 * 102108.
 */
using System.Collections.Generic;
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResLightAttackResultMessage:Message
	{
		private long _fightId;
		/// <summary>
		/// Starts empty; because reading appends, decoding into a fresh instance yields only the
		/// received ids.
		/// </summary>
		private List<long> _fighterIds = new List<long>();
		public ResLightAttackResultMessage()
		{
		}
		
		public long fightId
		{
			get
			{
				return this._fightId;
			}
			set
			{
				this._fightId = value;
			}
		}
		
		public List<long> fighterIds
		{
			get
			{
				return this._fighterIds;
			}
			set
			{
				this._fighterIds = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeLong(this.fightId);
			base.writeShort(this.fighterIds.Count);
			for (int i = 0; i < this.fighterIds.Count; i++)
			{
				base.writeLong(this.fighterIds[i]);
			}
			return true;
		}
		
		public override int getId()
		{
			return 102108;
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
			this.fightId = base.readLong();
			int fighterIdCount = base.readShort();
			for (int i = 0; i < fighterIdCount; i++)
			{
				this.fighterIds.Add(base.readLong());
			}
			return true;
		}
	}
}
