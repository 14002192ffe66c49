/*
 * Wraps a single result byte that writing emits with writeByte and reading fills with readByte, so
 * its value range is 0 to 255.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
	public class ResAutoStartStateMessage : Message
	{
		private byte _result;
		public byte result
		{
			get { return _result; }
			set { _result = value; }
		}

		public ResAutoStartStateMessage()
		{
		}

		protected override bool writing()
		{
			writeByte(result);
			return true;
		}

		public override int getId()
		{
			return 103133;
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
			result = readByte();
			return true;
		}
	}
}
