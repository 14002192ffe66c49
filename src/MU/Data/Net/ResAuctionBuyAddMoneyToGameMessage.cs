/*
 * Message with id 512306 carrying eight fields: playerId and playerName, auctionPlayerId and
 * auctionPlayerName, price, goodsid, item and tradersid. writing and reading list them in the same
 * sequence: a long and a string for each of the two players, then int, long, string, long.
 * getQueue and getServer return null. The fields and their order match
 * ResAuctionBuyDeductingToGameMessage field for field, and only getId differs, so the two payloads
 * are told apart by id alone.
 */
namespace MU.Data.Net
{
	public class ResAuctionBuyAddMoneyToGameMessage : Message
	{
		public ResAuctionBuyAddMoneyToGameMessage()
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
		
		private string _playerName;
		
		public string playerName
		{
			get
			{
				return this._playerName;
			}
			set
			{
				this._playerName = value;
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
		
		private string _auctionPlayerName;
		
		public string auctionPlayerName
		{
			get
			{
				return this._auctionPlayerName;
			}
			set
			{
				this._auctionPlayerName = value;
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
		
		private long _tradersid;
		
		public long tradersid
		{
			get
			{
				return this._tradersid;
			}
			set
			{
				this._tradersid = value;
			}
		}
		
		protected override bool writing()
		{
			this.writeLong(this.playerId);
			this.writeString(this.playerName);
			this.writeLong(this.auctionPlayerId);
			this.writeString(this.auctionPlayerName);
			// price is the only int among the eight fields; the rest are longs and strings.
			this.writeInt(this.price);
			this.writeLong(this.goodsid);
			this.writeString(this.item);
			// tradersid is the last field written and must likewise be the last one read.
			this.writeLong(this.tradersid);
			return true;
		}
		
		public override int getId()
		{
			return 512306;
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
			this.playerName = this.readString();
			this.auctionPlayerId = this.readLong();
			this.auctionPlayerName = this.readString();
			this.price = this.readInt();
			this.goodsid = this.readLong();
			this.item = this.readString();
			this.tradersid = this.readLong();
			return true;
		}
	}
}
