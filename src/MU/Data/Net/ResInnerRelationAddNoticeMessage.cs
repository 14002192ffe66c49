/*
 * Message with a byte btListType and a long playerId, written and read byte first and then long,
 * the same layout as the relation add and delete requests. getId returns 119321.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResInnerRelationAddNoticeMessage:Message
	{
		private byte _btListType;
		private long _playerId;
		public ResInnerRelationAddNoticeMessage()
		{
		}
		
		public byte btListType
		{
			get
			{
				return this._btListType;
			}
			set
			{
				this._btListType = value;
			}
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
		
		protected override bool writing()
		{
			base.writeByte(this.btListType);
			// The long follows the byte directly; reading depends on this order.
			base.writeLong(this.playerId);
			return true;
		}
		
		public override int getId()
		{
			return 119321;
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
			this.btListType = base.readByte();
			this.playerId = base.readLong();
			return true;
		}
	}
}
