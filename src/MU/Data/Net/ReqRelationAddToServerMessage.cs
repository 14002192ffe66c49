/*
 * Request message with a byte list type and a long player id, serialized byte first and then long.
 * ReqRelationDeleteToServerMessage uses the same two-field layout and differs only in its id.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ReqRelationAddToServerMessage:Message
	{
		private byte _btListType;
		private long _operateplayerId;
		public ReqRelationAddToServerMessage()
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
		
		protected override bool writing()
		{
			base.writeByte(this.btListType);
			base.writeLong(this.operateplayerId);
			return true;
		}
		
		/// <summary>
		/// Returns 119202; the delete message uses 119203.
		/// </summary>
		public override int getId()
		{
			return 119202;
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
