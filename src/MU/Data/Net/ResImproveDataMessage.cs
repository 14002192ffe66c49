/*
 * Carries a result byte followed by a phone string. Writing sends them in that order, and reading
 * restores them the same way.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
	public class ResImproveDataMessage : Message
	{
		private byte _result;
		private string _phone;
		public byte result
		{
			get { return _result; }
			set { _result = value; }
		}
		public string phone
		{
			get { return _phone; }
			set { _phone = value; }
		}

		public ResImproveDataMessage()
		{
		}

		protected override bool writing()
		{
			writeByte(result);
			writeString(phone);
			return true;
		}

		public override int getId()
		{
			return 103215;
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
		/// The byte comes first, so readString starts right after it, matching writing.
		/// </summary>
		protected override bool reading()
		{
			result = readByte();
			phone = readString();
			return true;
		}
	}
}
