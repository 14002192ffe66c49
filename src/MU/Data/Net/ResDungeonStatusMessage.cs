/*
 * Carries a single byte status, written with the byte call and read back with the matching byte
 * read; its id comes from getId.
 */
namespace MU.Data.Net
{
	public class ResDungeonStatusMessage : Message
	{
		/// <summary>
		/// As a byte, status holds only values from 0 to 255.
		/// </summary>
		private byte _status;
		public ResDungeonStatusMessage()
		{
		}
		public byte status
		{
			set
			{
				this._status = value;
			}
			get
			{
				return this._status;
			}
		}
		protected override bool writing()
		{
			base.writeByte(this.status);
			return true;
		}
		public override int getId()
		{
			return 700026;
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
			this.status = base.readByte();
			return true;
		}
	}
}
