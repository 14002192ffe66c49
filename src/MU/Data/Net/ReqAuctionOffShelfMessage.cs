/*
 * Message with id 512203 whose only payload is goodsid, written and read as a single long;
 * getQueue and getServer return null, and there is no other field whose order could get out of
 * step.
 */
namespace MU.Data.Net
{
	public class ReqAuctionOffShelfMessage : Message
	{
		public ReqAuctionOffShelfMessage()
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
		
		protected override bool writing()
		{
			this.writeLong(this.goodsid);
			return true;
		}
		
		public override int getId()
		{
			return 512203;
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
			return true;
		}
	}
}
