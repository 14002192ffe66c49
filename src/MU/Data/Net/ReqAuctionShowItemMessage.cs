/*
 * Message with id 512208 carrying two longs, playerId then goodsid; writing and reading keep that
 * order, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqAuctionShowItemMessage : Message
	{
		public ReqAuctionShowItemMessage()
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
		
		protected override bool writing()
		{
			// Both fields are longs, so swapping these writes alone would still read without error
			// but put each value in the other property.
			this.writeLong(this.playerId);
			this.writeLong(this.goodsid);
			return true;
		}
		
		public override int getId()
		{
			return 512208;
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
			return true;
		}
	}
}
