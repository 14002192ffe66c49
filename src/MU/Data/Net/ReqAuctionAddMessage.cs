/*
 * Message with id 512201 carrying goodsid as a long, price and num as ints, and tip as a byte.
 * writing and reading use that same field order, and getQueue and getServer both return null.
 */
namespace MU.Data.Net
{
	public class ReqAuctionAddMessage : Message
	{
		public ReqAuctionAddMessage()
		{
		}
		
		private long _goodsid;
		
		public long goodsid
		{
			get
			{
				return this._goodsid;
			}
			set
			{
				this._goodsid = value;
			}
		}
		
		private int _price;
		
		public int price
		{
			get
			{
				return this._price;
			}
			set
			{
				this._price = value;
			}
		}
		
		private int _num;
		
		public int num
		{
			get
			{
				return this._num;
			}
			set
			{
				this._num = value;
			}
		}
		
		private byte _tip;
		
		public byte tip
		{
			get
			{
				return this._tip;
			}
			set
			{
				this._tip = value;
			}
		}
		
		protected override bool writing()
		{
			this.writeLong(this.goodsid);
			this.writeInt(this.price);
			this.writeInt(this.num);
			this.writeByte(this.tip);
			return true;
		}
		
		/// <summary>
		/// Returns a constant id for this class; each of the message classes here returns a
		/// different value.
		/// </summary>
		public override int getId()
		{
			return 512201;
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
			this.goodsid = this.readLong();
			this.price = this.readInt();
			this.num = this.readInt();
			this.tip = this.readByte();
			return true;
		}
	}
}
