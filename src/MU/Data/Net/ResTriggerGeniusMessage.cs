/*
 * Message with a long playerId, an int geniusModelId and a list of long targetIds. writing emits
 * the two scalars, then a short count and each id; reading restores the scalars and appends that
 * many longs to targetIds. getId returns 102112.
 */
using System.Collections.Generic;
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResTriggerGeniusMessage:Message
	{
		private long _playerId;
		private int _geniusModelId;
		private List<long> _targetIds = new List<long>();
		public ResTriggerGeniusMessage()
		{
		}
		
		public long playerId
		{
			get
			{
				return this._playerId;
			}
			set
			{
				this._playerId = value;
			}
		}
		
		public int geniusModelId
		{
			get
			{
				return this._geniusModelId;
			}
			set
			{
				this._geniusModelId = value;
			}
		}
		
		public List<long> targetIds
		{
			get
			{
				return this._targetIds;
			}
			set
			{
				this._targetIds = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeLong(this.playerId);
			base.writeInt(this.geniusModelId);
			base.writeShort(this.targetIds.Count);
			for (int i = 0; i < this.targetIds.Count; i++)
			{
				base.writeLong(this.targetIds[i]);
			}
			return true;
		}
		
		public override int getId()
		{
			return 102112;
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
			this.playerId = base.readLong();
			this.geniusModelId = base.readInt();
			// Example: count 0 reads no ids and leaves targetIds empty on a fresh instance, while
			// count 2 appends two ids in the order sent.
			int targetIdCount = base.readShort();
			for (int i = 0; i < targetIdCount; i++)
			{
				this.targetIds.Add(base.readLong());
			}
			return true;
		}
	}
}
