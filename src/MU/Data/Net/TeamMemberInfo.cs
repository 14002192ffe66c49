/*
 * Describes one team member for the network layer: identity, level, map position, online flag,
 * guild, visible equipment, mount model, title and server name. The class is a Bean whose writing
 * and reading overrides serialize 22 fields in one fixed sequence with mixed widths. The two
 * methods must stay in lockstep: a field added, dropped or reordered in only one of them shifts
 * every later value when decoding. The properties are plain pass-throughs with no validation, and
 * unset values keep their type defaults.
 */
namespace MU.Data.Net
{
	public class TeamMemberInfo : Bean
	{
		private long _memberid = 0L;

        public long memberid
        {
            get { return _memberid; }
            set { _memberid = value; }
        }

        private string _membername;

        public string membername
        {
            get { return _membername; }
            set { _membername = value; }
        }

        private int _memberlevel;

        public int memberlevel
        {
            get { return _memberlevel; }
            set { _memberlevel = value; }
        }

        private int _membermapid;

        public int membermapid
        {
            get { return _membermapid; }
            set { _membermapid = value; }
        }

        private int _memberline;

        public int memberline
        {
            get { return _memberline; }
            set { _memberline = value; }
        }

        /// <summary>
        /// The map coordinates are held as ints in memory but sent as shorts; see writing.
        /// </summary>
        private int _mx = 0;

        public int mx
        {
            get { return _mx; }
            set { _mx = value; }
        }

        private int _my = 0;

        public int my
        {
            get { return _my; }
            set { _my = value; }
        }

        private long _membermaponlyid = 0L;

        public long membermaponlyid
        {
            get { return _membermaponlyid; }
            set { _membermaponlyid = value; }
        }

        private int _job;

        public int job
        {
            get { return _job; }
            set { _job = value; }
        }

        /// <summary>
        /// The online state is stored and sent as a single byte rather than a bool.
        /// </summary>
        private byte _isonline;

        public byte isonline
        {
            get { return _isonline; }
            set { _isonline = value; }
        }

        private long _guildId;

        public long guildId
        {
            get { return _guildId; }
            set { _guildId = value; }
        }

        /// <summary>
        /// Equipment comes in pairs of an int item id followed by a byte level, for the main
        /// weapon, the other weapon, the armor and the wing. Both writing and reading place each id
        /// immediately before its level.
        /// </summary>
        private int _weapon;

        public int weapon
        {
            get { return _weapon; }
            set { _weapon = value; }
        }

        private byte _weaponLevel;

        public byte weaponLevel
        {
            get { return _weaponLevel; }
            set { _weaponLevel = value; }
        }

        private int _weaponOther;

        public int weaponOther
        {
            get { return _weaponOther; }
            set { _weaponOther = value; }
        }

        private byte _weaponOtherLevel;

        public byte weaponOtherLevel
        {
            get { return _weaponOtherLevel; }
            set { _weaponOtherLevel = value; }
        }

        private int _armor;

        public int armor
        {
            get { return _armor; }
            set { _armor = value; }
        }

        private byte _armorLevel;

        public byte armorLevel
        {
            get { return _armorLevel; }
            set { _armorLevel = value; }
        }

        private int _wing;

        public int wing
        {
            get { return _wing; }
            set { _wing = value; }
        }

        private byte _wingLevel;

        public byte wingLevel
        {
            get { return _wingLevel; }
            set { _wingLevel = value; }
        }

        private int _horseModelId;

        public int horseModelId
        {
            get { return _horseModelId; }
            set { _horseModelId = value; }
        }

        private int _newTitleId;

        public int newTitleId
        {
            get { return _newTitleId; }
            set { _newTitleId = value; }
        }

        private string _serverName;

        public string serverName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

		/// <summary>
		/// Emits the fields in wire order, each at its declared width. The three ids are longs, mx
		/// and my are shorts, and the online flag and the four equipment levels are bytes. The two
		/// name strings use writeString, and every other field is an int.
		/// </summary>
		protected override bool writing()
		{
			writeLong(this.memberid);
			writeString(this.membername);
			writeInt(this.memberlevel);
			writeInt(this.membermapid);
			writeInt(this.memberline);
			// mx and my are int properties written as shorts, so the wire carries a narrower type
			// than the property holds.
			writeShort(this.mx);
			writeShort(this.my);
			writeLong(this.membermaponlyid);
			writeInt(this.job);
			writeByte(this.isonline);
			writeLong(this.guildId);
			writeInt(this.weapon);
			writeByte(this.weaponLevel);
			writeInt(this.weaponOther);
			writeByte(this.weaponOtherLevel);
			writeInt(this.armor);
			writeByte(this.armorLevel);
			writeInt(this.wing);
			writeByte(this.wingLevel);
			writeInt(this.horseModelId);
			writeInt(this.newTitleId);
			writeString(this.serverName);
			return true;
		}

		/// <summary>
		/// Reads the same sequence back, and each readX must match the writeX at the same position.
		/// For example, the short read for mx must come right after the int read for memberline, or
		/// every following field is decoded from the wrong place.
		/// </summary>
		protected override bool reading()
		{
			this.memberid = this.readLong();
			this.membername = this.readString();
			this.memberlevel = this.readInt();
			this.membermapid = this.readInt();
			this.memberline = this.readInt();
			this.mx = this.readShort();
			this.my = this.readShort();
			this.membermaponlyid = this.readLong();
			this.job = this.readInt();
			this.isonline = this.readByte();
			this.guildId = this.readLong();
			this.weapon = this.readInt();
			this.weaponLevel = this.readByte();
			this.weaponOther = this.readInt();
			this.weaponOtherLevel = this.readByte();
			this.armor = this.readInt();
			this.armorLevel = this.readByte();
			this.wing = this.readInt();
			this.wingLevel = this.readByte();
			this.horseModelId = this.readInt();
			this.newTitleId = this.readInt();
			this.serverName = this.readString();
			return true;
		}
	}
}
