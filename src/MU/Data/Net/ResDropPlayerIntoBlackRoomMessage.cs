/*
 * Carries one drop byte that writing sends with writeByte and reading restores with readByte, so
 * its range is 0 to 255.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
	public class ResDropPlayerIntoBlackRoomMessage : Message
	{
		private byte _drop;
		public byte drop
		{
			get { return _drop; }
			set { _drop = value; }
		}

		public ResDropPlayerIntoBlackRoomMessage()
		{
		}

		protected override bool writing()
		{
			writeByte(drop);
			return true;
		}

		public override int getId()
		{
			return 505001;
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
			drop = readByte();
			return true;
		}
	}
}
