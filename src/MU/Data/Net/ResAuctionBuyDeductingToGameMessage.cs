/*
 * Message with id 512305 whose eight fields are, in order, playerId, playerName, auctionPlayerId,
 * auctionPlayerName, price, goodsid, item and tradersid; writing and reading both follow that
 * order. The layout is the same as ResAuctionBuyAddMoneyToGameMessage and only the value getId
 * returns differs, so a change to one class's fields does not carry over to the other. getQueue
 * and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResAuctionBuyDeductingToGameMessage : Message
	{
		public ResAuctionBuyDeductingToGameMessage()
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
			// Each player is sent as an id long followed by a name string, first the player, then
			// the auction player.
			this.writeString(this.playerName);
			this.writeLong(this.auctionPlayerId);
			this.writeString(this.auctionPlayerName);
			this.writeInt(this.price);
			this.writeLong(this.goodsid);
			this.writeString(this.item);
			this.writeLong(this.tradersid);
			return true;
		}
		
		public override int getId()
		{
			// Only this value distinguishes this message from the add-money message, which returns
			// 512306.
			return 512305;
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
