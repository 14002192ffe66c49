/*
 * Message with id 512303 carrying playerId, goodsid, price, acutionId and tip, in that order in
 * both writing and reading. Three fields are longs, price is an int and tip a byte, so the
 * reader's sequence of long, long, int, long, byte must match the writer's exactly. getQueue and
 * getServer return null.
 */
namespace MU.Data.Net
{
	public class ResAuctioinBuycheckToGameMessage : Message
	{
		public ResAuctioinBuycheckToGameMessage()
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
		
		private long _acutionId;
		
		public long acutionId
		{
			get
			{
				return this._acutionId;
			}
			set
			{
				this._acutionId = value;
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
			this.writeLong(this.playerId);
			this.writeLong(this.goodsid);
			this.writeInt(this.price);
			// acutionId comes after price rather than next to the other longs, so moving it means
			// changing both methods together.
			this.writeLong(this.acutionId);
			this.writeByte(this.tip);
			return true;
		}
		
		public override int getId()
		{
			return 512303;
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
			this.acutionId = this.readLong();
			this.tip = this.readByte();
			return true;
		}
	}
}
