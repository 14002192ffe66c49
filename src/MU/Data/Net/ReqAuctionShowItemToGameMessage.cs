/*
 * Message with id 512314 carrying a playerId long and an item string, written and read in that
 * order; getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqAuctionShowItemToGameMessage : Message
	{
		public ReqAuctionShowItemToGameMessage()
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
			this.writeLong(this.playerId);
			// item is sent as an opaque string; this class never parses or checks its contents.
			this.writeString(this.item);
			return true;
		}
		
		public override int getId()
		{
			return 512314;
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
			this.item = this.readString();
			return true;
		}
	}
}
