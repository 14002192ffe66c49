/*
 * Carries a single int type that writing sends and reading restores, while getQueue and getServer
 * both return null.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
	public class ReqUseMagicSwordCardMessage : Message
	{
		private int _type;
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		public ReqUseMagicSwordCardMessage()
		{
		}

		protected override bool writing()
		{
			writeInt(type);
			return true;
		}

		public override int getId()
		{
			return 525205;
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
		/// Reads back the one int that writing emitted, so the payload holds nothing else.
		/// </summary>
		protected override bool reading()
		{
			type = readInt();
			return true;
		}
	}
}
