/*
 * Message with id 512310 carrying playerId and goodsid longs, a price int and an item string;
 * writing and reading use that order, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResAuctionAddedFailToGameMessage : Message
	{
		public ResAuctionAddedFailToGameMessage()
		{
		}
		
		private long _playerId;
		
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
		
		private string _item;
		
		public string item
		{
			get
			{
				return this._item;
			}
			set
			{
				this._item = value;
			}
		}
		
		protected override bool writing()
		{
			// playerId and goodsid are both longs, so swapping them here alone would still read
			// without error but exchange the two values.
			this.writeLong(this.playerId);
			this.writeLong(this.goodsid);
			this.writeInt(this.price);
			// item is written last; a field appended after it has to be appended in reading too.
			this.writeString(this.item);
			return true;
		}
		
		public override int getId()
		{
			return 512310;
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
			this.playerId = this.readLong();
			this.goodsid = this.readLong();
			this.price = this.readInt();
			this.item = this.readString();
			return true;
		}
	}
}
