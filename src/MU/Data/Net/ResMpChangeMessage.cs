/*
 * Carries a person id as a long and currentMp as an int, which writing sends in that order and
 * reading takes back the same way.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
	public class ResMpChangeMessage : Message
	{
		private long _personId;
		private int _currentMp;
		public long personId
		{
			get { return _personId; }
			set { _personId = value; }
		}
		public int currentMp
		{
			get { return _currentMp; }
			set { _currentMp = value; }
		}

		public ResMpChangeMessage()
		{
		}

		protected override bool writing()
		{
			writeLong(personId);
			writeInt(currentMp);
			return true;
		}

		public override int getId()
		{
			return 103105;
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
		/// Mirrors writing: the long comes first, then the int.
		/// </summary>
		protected override bool reading()
		{
			personId = readLong();
			currentMp = readInt();
			return true;
		}
	}
}
