/*
 * Carries a compact guild summary with president, size, level, rankings, alliance name and server
 * fields, and serializes it through the same Bean override pair as GuildInfo. Its 19 fields form a
 * layout separate from GuildInfo's: shared fields such as guildRank sit at different positions, so
 * a payload must be read with the class that wrote it. writing() and reading() walk the fields in
 * the same order and with the same types, and must be edited together.
 */
namespace MU.Data.Net
{
	public class GuildShortInfo : Bean
	{
		private long _guildId; // 公会ID
		private string _guildName; // 公会名字
		private long _presidentId; // 会长ID
		private string _presidentName; // 会长名字
		private int _memberCount; // 公会成员数量
		private int _maxMember; // 公会允许最大成员数量
		private int _guildLevel; // 公会等级
		private int _guildRank; // 公会排名
		private int _weekGuildContribution; // 公会周贡献
		private int _associationSort; // 公会战排名
		private int _associationBattle; // 公会战次数
		private int _newTitleId; // 会长称号ID
		private long _allianceGuildId; // 结盟公会ID
		private string _serverName; // 服务器名称
		private int _serverId; // 服务器ID
		private int _warGrade; // 公会战实力
		private string _allianceGuildName; // 联盟公会战名称
		private int _allianceWarGrade; // 联盟公会战实力
		private int _job; // 公会榜玩家职业
		
		/// <summary>
		/// All fields stay at their defaults until set or filled by reading().
		/// </summary>
		public GuildShortInfo()
		{}
		
		public long guildId
		{
			get { return _guildId; }
			set { _guildId = value; }
		}

		public string guildName
		{
			get { return _guildName; }
			set { _guildName = value; }
		}

		public long presidentId
		{
			get { return _presidentId; }
			set { _presidentId = value; }
		}

		public string presidentName
		{
			get { return _presidentName; }
			set { _presidentName = value; }
		}

		public int memberCount
		{
			get { return _memberCount; }
			set { _memberCount = value; }
		}

		public int maxMember
		{
			get { return _maxMember; }
			set { _maxMember = value; }
		}

		public int guildLevel
		{
			get { return _guildLevel; }
			set { _guildLevel = value; }
		}

		public int guildRank
		{
			get { return _guildRank; }
			set { _guildRank = value; }
		}

		public int weekGuildContribution
		{
			get { return _weekGuildContribution; }
			set { _weekGuildContribution = value; }
		}

		public int associationSort
		{
			get { return _associationSort; }
			set { _associationSort = value; }
		}

		public int associationBattle
		{
			get { return _associationBattle; }
			set { _associationBattle = value; }
		}

		public int newTitleId
		{
			get { return _newTitleId; }
			set { _newTitleId = value; }
		}

		public long allianceGuildId
		{
			get { return _allianceGuildId; }
			set { _allianceGuildId = value; }
		}

		public string serverName
		{
			get { return _serverName; }
			set { _serverName = value; }
		}

		public int serverId
		{
			get { return _serverId; }
			set { _serverId = value; }
		}

		public int warGrade
		{
			get { return _warGrade; }
			set { _warGrade = value; }
		}

		public string allianceGuildName
		{
			get { return _allianceGuildName; }
			set { _allianceGuildName = value; }
		}

		public int allianceWarGrade
		{
			get { return _allianceWarGrade; }
			set { _allianceWarGrade = value; }
		}

		public int job
		{
			get { return _job; }
			set { _job = value; }
		}

		/// <summary>
		/// Writes longs for guildId, presidentId and allianceGuildId, strings for the four name
		/// fields, and ints for everything else. The listed order is the layout the peer must
		/// expect.
		/// </summary>
		protected override bool writing()
		{
			writeLong(guildId);
			writeString(guildName);
			writeLong(presidentId);
			writeString(presidentName);
			writeInt(memberCount);
			writeInt(maxMember);
			writeInt(guildLevel);
			writeInt(guildRank);
			writeInt(weekGuildContribution);
			writeInt(associationSort);
			writeInt(associationBattle);
			writeInt(newTitleId);
			// allianceGuildId is written unconditionally, so a guild without an ally still fills
			// this slot with whatever the field holds (0 if never set).
			writeLong(allianceGuildId);
			writeString(serverName);
			writeInt(serverId);
			writeInt(warGrade);
			writeString(allianceGuildName);
			writeInt(allianceWarGrade);
			writeInt(job);
			return true;
		}

		/// <summary>
		/// Reads back in exactly writing()'s sequence. Inserting a field in one method but not the
		/// other would shift each later value into the wrong property.
		/// </summary>
		protected override bool reading()
		{
			guildId = readLong();
			guildName = readString();
			presidentId = readLong();
			presidentName = readString();
			memberCount = readInt();
			maxMember = readInt();
			guildLevel = readInt();
			guildRank = readInt();
			weekGuildContribution = readInt();
			associationSort = readInt();
			associationBattle = readInt();
			newTitleId = readInt();
			allianceGuildId = readLong();
			serverName = readString();
			serverId = readInt();
			warGrade = readInt();
			allianceGuildName = readString();
			allianceWarGrade = readInt();
			job = readInt();
			// Returns true without checking any value read.
			return true;
		}
	}
}
