/*
 * Holds a player id, a skill value, an up-level value and a skill time. Writing sends them as
 * long, int, int, long, and reading restores them in that order.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
	public class ReqSyncPlayerSkillMessage : Message
	{
		private long _playerId;
		private int _skill;
		private int _upLevel;
		private long _skillTime;
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		public int skill
		{
			get { return _skill; }
			set { _skill = value; }
		}
		public int upLevel
		{
			get { return _upLevel; }
			set { _upLevel = value; }
		}
		public long skillTime
		{
			get { return _skillTime; }
			set { _skillTime = value; }
		}

		public ReqSyncPlayerSkillMessage()
		{
		}

		protected override bool writing()
		{
			writeLong(playerId);
			writeInt(skill);
			writeInt(upLevel);
			writeLong(skillTime);
			return true;
		}

		public override int getId()
		{
			return 103321;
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
		/// Mirrors writing. Skill and upLevel are both ints, so reading them in reversed order
		/// would swap them silently rather than fail.
		/// </summary>
		protected override bool reading()
		{
			playerId = readLong();
			skill = readInt();
			upLevel = readInt();
			skillTime = readLong();
			return true;
		}
	}
}
