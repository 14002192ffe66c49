/*
 * Request message sending a byte list type, a long player id and an int sortNum in that order;
 * getId returns 119204. Its first two fields match those of the other relation requests.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ReqRelationSortToServerMessage:Message
	{
		private byte _btListType;
		private long _operateplayerId;
		private int _sortNum;
		public ReqRelationSortToServerMessage()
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
		
		public int sortNum
		{
			get
			{
				return this._sortNum;
			}
			set
			{
				this._sortNum = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeByte(this.btListType);
			base.writeLong(this.operateplayerId);
			// sortNum comes last; reading takes it only after the byte and the long, matching this
			// write order.
			base.writeInt(this.sortNum);
			return true;
		}
		
		public override int getId()
		{
			return 119204;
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
			this.sortNum = base.readInt();
			return true;
		}
	}
}
