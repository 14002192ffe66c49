/*
 * Per-member damage bean nested in CaptainDamageInfo's list. It holds a string memberName, a long
 * damage and a long playerId, in that serialized order.
 */
namespace MU.Data.Net
{
	///<summary>
	/// BOSS团体伤害
	///</summary>
	public class TeamMemberDamage:Bean
	{
		private string _memberName;
		private long _damage;
		private long _playerId;
		public TeamMemberDamage()
		{
		}
		public string memberName{get { return _memberName;} set {_memberName = value;}}
		public long damage{get { return _damage;} set {_damage = value;}}
		public long playerId{get { return _playerId;} set {_playerId = value;}}

		/// <summary>
		/// The name comes before the two longs, so reading() must take the string first.
		/// </summary>
		protected override bool writing()
		{
			writeString(memberName);
			writeLong(damage);
			writeLong(playerId);
			return true;
		}

		protected override bool reading()
		{
			memberName = readString();
			damage = readLong();
			playerId = readLong();
			return true;
		}
	}
}
