/*
 * Reports a person id, a pk state and an auto value, written as long, int, int and read back in
 * that order.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
	public class ResChangePKStateMessage : Message
	{
		private long _personId;
		private int _pkState;
		private int _auto;
		public long personId
		{
			get { return _personId; }
			set { _personId = value; }
		}
		public int pkState
		{
			get { return _pkState; }
			set { _pkState = value; }
		}
		public int auto
		{
			get { return _auto; }
			set { _auto = value; }
		}

		public ResChangePKStateMessage()
		{
		}

		protected override bool writing()
		{
			writeLong(personId);
			writeInt(pkState);
			writeInt(auto);
			return true;
		}

		public override int getId()
		{
			return 103118;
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
		/// This must keep pace with writing. PkState and auto are both ints, so their order is the
		/// only thing that keeps them apart.
		/// </summary>
		protected override bool reading()
		{
			personId = readLong();
			pkState = readInt();
			auto = readInt();
			return true;
		}
	}
}
