/*
 * Holds one guild's full record: president details, contribution totals, join option, bulletin,
 * rankings and a summary of an allied guild. It converts that record to and from binary through
 * the Bean base class's writing/reading overrides. Each property is a plain get/set over its
 * backing field with no checks. writing() emits all 27 fields, and reading() consumes them in the
 * identical order with identical types. The two methods and the peer on the other end must
 * therefore change together, because adding, removing or reordering a field in one place shifts
 * every later value.
 */
namespace MU.Data.Net
{
	public class GuildInfo : Bean
	{
		private long _guildId; // 公会ID
		private string _guildName; // 公会名称
		private long _presidentId; // 会长ID
		private string _presidentName; // 会长名称
		private int _presidentLevel; // 会长等级
		private byte _presidentOnline; // 会长是否在线
		private int _guildContribution; // 总贡献
		private int _weekGuildContribution; // 周贡献
		/// <summary>
		/// The explicit 0 equals the byte default, so a freshly constructed instance starts with
		/// option 0. The byte type accepts 0 to 255, and nothing in this class limits it to the
		/// three listed options.
		/// </summary>
		private byte _autoJoinFlag = 0; // 公会选项0允许自动加入,1允许请求,2关闭公会
		private int _memberCount; // 成员数量
		private int _maxMember; // 最大成员数量
		private int _guildLevel; // 公会等级
		private long _createTime; // 创建时间
		private string _guildBulletin; // 公会公告
		private int _guildRank; // 公会排名
		private int _associationBattle; // 公会战排名
		private int _bulletinFreeChangeCount; // 公会修改次数
		private long _allianceGuildId; // 联盟公会ID
		private string _allianceGuildName; // 联盟公会名字
		private int _allianceGuildLevel; // 联盟公会等级
		private string _allianceGuildPresident; // 联盟公会会长
		private int _allianceMemberCount; // 联盟公会成员数量
		private int _allianceMaxMember; // 联盟公会允许最大成员数量
		private int _allianceAssociationSort; // 联盟公会公会战排名
		private string _allianceServerName; // 联盟公会所属服务器
		private int _warGrade; // 公会战实力
		private int _allianceWarGrade; // 联盟公会战实力
		
		/// <summary>
		/// Leaves every field at its default (0 for numbers, null for strings) until setters or
		/// reading() fill them.
		/// </summary>
		public GuildInfo()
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

		public int presidentLevel
		{
			get { return _presidentLevel; }
			set { _presidentLevel = value; }
		}

		public byte presidentOnline
		{
			get { return _presidentOnline; }
			set { _presidentOnline = value; }
		}

		public int guildContribution
		{
			get { return _guildContribution; }
			set { _guildContribution = value; }
		}

		public int weekGuildContribution
		{
			get { return _weekGuildContribution; }
			set { _weekGuildContribution = value; }
		}

		public byte autoJoinFlag
		{
			get { return _autoJoinFlag; }
			set { _autoJoinFlag = value; }
		}

		/// <summary>
		/// Like every setter here, this stores the value as given, so memberCount may exceed
		/// maxMember without any error being raised.
		/// </summary>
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

		public long createTime
		{
			get { return _createTime; }
			set { _createTime = value; }
		}

		public string guildBulletin
		{
			get { return _guildBulletin; }
			set { _guildBulletin = value; }
		}

		public int guildRank
		{
			get { return _guildRank; }
			set { _guildRank = value; }
		}

		public int associationBattle
		{
			get { return _associationBattle; }
			set { _associationBattle = value; }
		}

		public int bulletinFreeChangeCount
		{
			get { return _bulletinFreeChangeCount; }
			set { _bulletinFreeChangeCount = value; }
		}

		public long allianceGuildId
		{
			get { return _allianceGuildId; }
			set { _allianceGuildId = value; }
		}

		public string allianceGuildName
		{
			get { return _allianceGuildName; }
			set { _allianceGuildName = value; }
		}

		public int allianceGuildLevel
		{
			get { return _allianceGuildLevel; }
			set { _allianceGuildLevel = value; }
		}

		public string allianceGuildPresident
		{
			get { return _allianceGuildPresident; }
			set { _allianceGuildPresident = value; }
		}

		public int allianceMemberCount
		{
			get { return _allianceMemberCount; }
			set { _allianceMemberCount = value; }
		}

		public int allianceMaxMember
		{
			get { return _allianceMaxMember; }
			set { _allianceMaxMember = value; }
		}

		public int allianceAssociationSort
		{
			get { return _allianceAssociationSort; }
			set { _allianceAssociationSort = value; }
		}

		public string allianceServerName
		{
			get { return _allianceServerName; }
			set { _allianceServerName = value; }
		}

		public int warGrade
		{
			get { return _warGrade; }
			set { _warGrade = value; }
		}

		public int allianceWarGrade
		{
			get { return _allianceWarGrade; }
			set { _allianceWarGrade = value; }
		}

		/// <summary>
		/// Serializes through the base class's typed writers, and the call sequence itself is the
		/// wire layout. It uses longs for the IDs and createTime, bytes for presidentOnline and
		/// autoJoinFlag, strings for the names and bulletin, and ints for everything else.
		/// </summary>
		protected override bool writing()
		{
			writeLong(guildId);
			writeString(guildName);
			writeLong(presidentId);
			writeString(presidentName);
			writeInt(presidentLevel);
			writeByte(presidentOnline);
			writeInt(guildContribution);
			writeInt(weekGuildContribution);
			writeByte(autoJoinFlag);
			writeInt(memberCount);
			writeInt(maxMember);
			writeInt(guildLevel);
			writeLong(createTime);
			writeString(guildBulletin);
			writeInt(guildRank);
			writeInt(associationBattle);
			writeInt(bulletinFreeChangeCount);
			// The alliance block starts here and runs through allianceGuildPresident to
			// allianceServerName. It is written unconditionally, whether or not the guild has an
			// ally, so the layout never depends on alliance state.
			writeLong(allianceGuildId);
			writeString(allianceGuildName);
			writeInt(allianceGuildLevel);
			writeString(allianceGuildPresident);
			writeInt(allianceMemberCount);
			writeInt(allianceMaxMember);
			writeInt(allianceAssociationSort);
			writeString(allianceServerName);
			writeInt(warGrade);
			writeInt(allianceWarGrade);
			// Returns true unconditionally; no value is checked before or during writing.
			return true;
		}

		/// <summary>
		/// Mirrors writing() step for step: the nth read here must match the nth write there in
		/// both position and type, since nothing in this method matches values by name. For
		/// example, reading presidentOnline as an int instead of a byte would misalign
		/// guildContribution and every field after it.
		/// </summary>
		protected override bool reading()
		{
			guildId = readLong();
			guildName = readString();
			presidentId = readLong();
			presidentName = readString();
			presidentLevel = readInt();
			presidentOnline = readByte();
			guildContribution = readInt();
			weekGuildContribution = readInt();
			autoJoinFlag = readByte();
			memberCount = readInt();
			maxMember = readInt();
			guildLevel = readInt();
			createTime = readLong();
			guildBulletin = readString();
			guildRank = readInt();
			associationBattle = readInt();
			bulletinFreeChangeCount = readInt();
			allianceGuildId = readLong();
			allianceGuildName = readString();
			allianceGuildLevel = readInt();
			allianceGuildPresident = readString();
			allianceMemberCount = readInt();
			allianceMaxMember = readInt();
			allianceAssociationSort = readInt();
			allianceServerName = readString();
			warGrade = readInt();
			allianceWarGrade = readInt();
			// Returns true unconditionally. None of the values read are validated, such as
			// autoJoinFlag staying within the three documented options.
			return true;
		}
	}
}
