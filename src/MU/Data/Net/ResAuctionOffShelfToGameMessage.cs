/*
 * Message with id 512308 carrying a playerId long and an item string, written and read in that
 * order; getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResAuctionOffShelfToGameMessage : Message
	{
		public ResAuctionOffShelfToGameMessage()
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
			// The layout matches ReqAuctionShowItemToGameMessage, and only the id returned by
			// getId tells the two apart.
			this.writeString(this.item);
			return true;
		}
		
		public override int getId()
		{
			return 512308;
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
