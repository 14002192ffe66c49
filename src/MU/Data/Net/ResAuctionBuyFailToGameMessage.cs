/*
 * Message with id 512311 carrying three longs, playerId, auctionPlayerId and goodsid, then a price
 * int; writing and reading keep that order, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResAuctionBuyFailToGameMessage : Message
	{
		public ResAuctionBuyFailToGameMessage()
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
		
		private long _auctionPlayerId;
		
		public long auctionPlayerId
		{
			get
			{
				return this._auctionPlayerId;
			}
			set
			{
				this._auctionPlayerId = value;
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
		
		protected override bool writing()
		{
			// The three leading fields are all longs, so reordering them in one method alone would
			// still read without error, yet each value would land in the wrong property.
			this.writeLong(this.playerId);
			this.writeLong(this.auctionPlayerId);
			this.writeLong(this.goodsid);
			this.writeInt(this.price);
			return true;
		}
		
		public override int getId()
		{
			return 512311;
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
			this.auctionPlayerId = this.readLong();
			this.goodsid = this.readLong();
			this.price = this.readInt();
			return true;
		}
	}
}
