/*
 * Packs a player id with realm level, realm intensify level and realm time into a Message. Writing
 * emits them as long, int, int, long, and reading takes them back in exactly that order.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
	public class ReqSyncPlayerRealMMessage : Message
	{
		private long _playerId;
		private int _realmLevel;
		private int _realmIntensifyLevel;
		private long _realmTime;
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		public int realmLevel
		{
			get { return _realmLevel; }
			set { _realmLevel = value; }
		}
		public int realmIntensifyLevel
		{
			get { return _realmIntensifyLevel; }
			set { _realmIntensifyLevel = value; }
		}
		public long realmTime
		{
			get { return _realmTime; }
			set { _realmTime = value; }
		}

		public ReqSyncPlayerRealMMessage()
		{
		}

		protected override bool writing()
		{
			writeLong(playerId);
			writeInt(realmLevel);
			writeInt(realmIntensifyLevel);
			writeLong(realmTime);
			return true;
		}

		public override int getId()
		{
			return 103336;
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
		/// This must mirror writing. Both middle fields are ints, so swapping their reads would
		/// exchange the two levels without any error.
		/// </summary>
		protected override bool reading()
		{
			playerId = readLong();
			realmLevel = readInt();
			realmIntensifyLevel = readInt();
			realmTime = readLong();
			return true;
		}
	}
}
