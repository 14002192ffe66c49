/*
 * Pairs a long playerId with a byte response, written and read in that order.
 */
namespace MU.Data.Net
{
	public class ResResponseEnterDungeonMessage : Message
	{
		private long _playerId;
		/// <summary>
		/// A byte field, so response holds values from 0 to 255. This class gives no meaning to any
		/// particular value.
		/// </summary>
		private byte _response;
		public ResResponseEnterDungeonMessage()
		{
		}
		public long playerId
		{
			set
			{
				this._playerId = value;
			}
			get
			{
				return this._playerId;
			}
		}
		public byte response
		{
			set
			{
				this._response = value;
			}
			get
			{
				return this._response;
			}
		}
		protected override bool writing()
		{
			base.writeLong(this.playerId);
			base.writeByte(this.response);
			return true;
		}
		public override int getId()
		{
			return 700036;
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
			this.playerId = base.readLong();
			this.response = base.readByte();
			return true;
		}
	}
}
