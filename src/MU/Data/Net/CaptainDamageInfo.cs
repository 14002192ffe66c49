/*
 * Bean holding one captain's id, name and total damage, plus a list of per-member TeamMemberDamage
 * beans. writing() and reading() walk the same field order, and the list goes out as a short count
 * followed by that many nested beans.
 */
using System.Collections.Generic;

namespace MU.Data.Net
{
	///<summary>
	/// 队长伤害信息
	///</summary>
	public class CaptainDamageInfo:Bean
	{
		private long _captainId;
		private string _captainName;
		private long _damage;
		private List<TeamMemberDamage> _teamInfo = new List<TeamMemberDamage>();
		public CaptainDamageInfo()
		{
		}
		public long captainId{get { return _captainId;} set {_captainId = value;}}
		public string captainName{get { return _captainName;} set {_captainName = value;}}
		public long damage{get { return _damage;} set {_damage = value;}}
		public List<TeamMemberDamage> teamInfo{get { return _teamInfo;} set {_teamInfo = value;}}

		protected override bool writing()
		{
			writeLong(captainId);
			writeString(captainName);
			writeLong(damage);
			
			// The count comes before the items so that reading() knows how many nested beans to
			// pull.
			writeShort(teamInfo.Count);
			for(int i1=0;i1<teamInfo.Count;i1++)
			{
				writeBean(teamInfo[i1]);
			}
			return true;
		}

		protected override bool reading()
		{
			captainId = readLong();
			captainName = readString();
			damage = readLong();
			
			var length1 = readShort();
			for(int i1=0;i1<length1;i1++)
			{
				// Each bean is appended to the list the instance already holds, and that list
				// starts empty from its field initializer.
				teamInfo.Add(this.readBean<TeamMemberDamage>());
			}
			return true;
		}
	}
}
