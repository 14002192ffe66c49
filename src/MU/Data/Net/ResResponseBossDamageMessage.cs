/*
 * Boss damage response carrying the long monsterId and a list of CaptainDamageInfo beans, each of
 * which nests its own TeamMemberDamage list. The list goes out as a short count followed by the
 * beans, under id 505010.
 */
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResResponseBossDamageMessage:Message
	{
		private long _monsterId;
		private List<CaptainDamageInfo> _damageInfos = new List<CaptainDamageInfo>();
		public ResResponseBossDamageMessage()
		{
		}

		public long monsterId{get { return _monsterId;} set {_monsterId = value;}}
		public List<CaptainDamageInfo> damageInfos{get { return _damageInfos;} set {_damageInfos = value;}}

		protected override bool writing()
		{
			writeLong(monsterId);
			
			// The count must come before the beans, because reading() reads it first to know how
			// many captain entries to pull.
			writeShort(damageInfos.Count);
			for(int i1=0;i1<damageInfos.Count;i1++)
			{
				writeBean(damageInfos[i1]);
			}
			return true;
		}

		public override int getId()
		{
			return 505010;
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
			monsterId = readLong();
			
			var length1 = readShort();
			for(int i1=0;i1<length1;i1++)
			{
				// Captain entries are appended in wire order to the list, which starts empty from
				// its initializer.
				damageInfos.Add(this.readBean<CaptainDamageInfo>());
			}
			return true;
		}
	}
}
