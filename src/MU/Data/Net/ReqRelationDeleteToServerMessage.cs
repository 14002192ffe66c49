/*
 * Request message with a byte list type and a long player id, laid out exactly like
 * ReqRelationAddToServerMessage; only getId differs, returning 119203.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ReqRelationDeleteToServerMessage:Message
	{
		private byte _btListType;
		private long _operateplayerId;
		public ReqRelationDeleteToServerMessage()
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
		
		public long operateplayerId
		{
			get
			{
				return this._operateplayerId;
			}
			set
			{
				this._operateplayerId = value;
			}
		}
		
		/// <summary>
		/// Byte first, then long; reading follows the same order.
		/// </summary>
		protected override bool writing()
		{
			base.writeByte(this.btListType);
			base.writeLong(this.operateplayerId);
			return true;
		}
		
		public override int getId()
		{
			return 119203;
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
			this.operateplayerId = base.readLong();
			return true;
		}
	}
}
