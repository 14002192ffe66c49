/*
 * Message with id 512202 carrying a goodsid long followed by a tip byte; writing and reading keep
 * that order, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqAuctionBuyMessage : Message
	{
		public ReqAuctionBuyMessage()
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
			this.writeByte(this.tip);
			return true;
		}
		
		public override int getId()
		{
			return 512202;
		}
		
		public string getQueue()
		{
			return null;
		}
		
		public string getServer()
		{
			return null;
		}
		
		/// <summary>
		/// Mirrors writing field for field, so a new field has to be added at the same position in
		/// both methods.
		/// </summary>
		protected override bool reading()
		{
			this.goodsid = this.readLong();
			this.tip = this.readByte();
			return true;
		}
	}
}
