/*
 * Carries one player's visible state as a Bean: identity, stats, equipment with its strengthening
 * levels, team and guild links, buffs, titles, VIP tiers, fashion and several flags. writing()
 * sends every field in a fixed order with fixed widths, and reading() walks the same sequence back
 * into the properties. Together the two methods define one wire layout, so any change must be made
 * to both at the same position. Five lists are framed as a short count followed by their elements.
 * BuffInfo and RareEffect entries are nested beans moved through writeBean and readBean<T>().
 */
using System.Collections.Generic;
using System;

namespace MU.Data.Net
{
	public class PlayerInfo:Bean 
	{
		private long _userId;
		private long _personId;
		private string _name;
		private int _job;
		private int _level;
		private int _mapId;
		private int _x;
		private int _y;
		/// <summary>
		/// hp and maxHp are longs on the wire, while mp, fp, maxMp, shield and maxShield are ints.
		/// The writers and readers follow these declared types.
		/// </summary>
		private long _hp;
		private long _maxHp;
		private int _mp;
		private int _fp;
		private int _maxMp;
		private int _shield;
		private int _maxShield;
		private int _speed;
		private int _state;
		private int _weapon;
		/// <summary>
		/// weaponStreng is a byte both in memory and in the stream, whereas weaponStreng_other,
		/// armorStreng and wingStreng are ints. Each uses the matching writeByte/readByte or
		/// writeInt/readInt pair.
		/// </summary>
		private byte _weaponStreng;
		private int _weapon_other;
		private int _weaponStreng_other;
		private int _armor;
		private int _armorStreng;
		private int _wing;
		private int _wingStreng;
		private int _dir;
		private long _team;
		private long _guild;
		/// <summary>
		/// Each list field starts as an empty list so reading() can append without creating it.
		/// reading() does not clear the lists first, so reading into an instance that already holds
		/// items keeps the old items ahead of the new ones.
		/// </summary>
		private List<byte>  _positions= new List<byte>();
		private List<BuffInfo>  _buffs= new List<BuffInfo>();
		/// <summary>
		/// horseId is declared int, but writing() sends it with writeShort and reading() takes it
		/// back with readShort.
		/// </summary>
		private int _horseId;
		private int _equipPetId;
		private int _attackSpeed;
		private string _guildName;
		private byte _allStrength;
		private int _pkValue;
		private int _topTitleId;
		private List<int>  _suitEffectIds= new List<int>();
		private int _magicQuality;
		private int _magicStar;
		private byte _guildGroup;
		private byte _hookLeave;
		private List<RareEffect>  _rareEffects= new List<RareEffect>();
		private byte _vipStage;
		private byte _vipLevel;
		private List<byte>  _elementEntitys= new List<byte>();
		private int _newTitleId;
		/// <summary>
		/// isClone is a byte field moved with writeByte/readByte. showFashion, isInvade, isGather
		/// and isPuppet are bools moved with writeBool/readBool.
		/// </summary>
		private byte _isClone;
		private int _armorFashion;
		private int _weaponFashion;
		private int _weaponOtherFashion;
		private bool _showFashion;
		private string _serverName;
		private bool _isInvade;
		private int _mineToolQid;
		private int _mineCount;
		private bool _isGather;
		private bool _isPuppet;
		private int _dragonId;
	    public long userId {
			get {
				return _userId;
			}

			set {
				_userId = value;
			}
		}
	    public long personId {
			get {
				return _personId;
			}

			set {
				_personId = value;
			}
		}
	    public string name {
			get {
				return _name;
			}

			set {
				_name = value;
			}
		}
	    public int job {
			get {
				return _job;
			}

			set {
				_job = value;
			}
		}
	    public int level {
			get {
				return _level;
			}

			set {
				_level = value;
			}
		}
	    public int mapId {
			get {
				return _mapId;
			}

			set {
				_mapId = value;
			}
		}
	    public int x {
			get {
				return _x;
			}

			set {
				_x = value;
			}
		}
	    public int y {
			get {
				return _y;
			}

			set {
				_y = value;
			}
		}
	    public long hp {
			get {
				return _hp;
			}

			set {
				_hp = value;
			}
		}
	    public long maxHp {
			get {
				return _maxHp;
			}

			set {
				_maxHp = value;
			}
		}
	    public int mp {
			get {
				return _mp;
			}

			set {
				_mp = value;
			}
		}
	    public int fp {
			get {
				return _fp;
			}

			set {
				_fp = value;
			}
		}
	    public int maxMp {
			get {
				return _maxMp;
			}

			set {
				_maxMp = value;
			}
		}
	    public int shield {
			get {
				return _shield;
			}

			set {
				_shield = value;
			}
		}
	    public int maxShield {
			get {
				return _maxShield;
			}

			set {
				_maxShield = value;
			}
		}
	    public int speed {
			get {
				return _speed;
			}

			set {
				_speed = value;
			}
		}
	    public int state {
			get {
				return _state;
			}

			set {
				_state = value;
			}
		}
	    public int weapon {
			get {
				return _weapon;
			}

			set {
				_weapon = value;
			}
		}
	    public byte weaponStreng {
			get {
				return _weaponStreng;
			}

			set {
				_weaponStreng = value;
			}
		}
	    public int weapon_other {
			get {
				return _weapon_other;
			}

			set {
				_weapon_other = value;
			}
		}
	    public int weaponStreng_other {
			get {
				return _weaponStreng_other;
			}

			set {
				_weaponStreng_other = value;
			}
		}
	    public int armor {
			get {
				return _armor;
			}

			set {
				_armor = value;
			}
		}
	    public int armorStreng {
			get {
				return _armorStreng;
			}

			set {
				_armorStreng = value;
			}
		}
	    public int wing {
			get {
				return _wing;
			}

			set {
				_wing = value;
			}
		}
	    public int wingStreng {
			get {
				return _wingStreng;
			}

			set {
				_wingStreng = value;
			}
		}
	    public int dir {
			get {
				return _dir;
			}

			set {
				_dir = value;
			}
		}
	    public long team {
			get {
				return _team;
			}

			set {
				_team = value;
			}
		}
	    public long guild {
			get {
				return _guild;
			}

			set {
				_guild = value;
			}
		}
	    public List<byte> positions {
			get {
				return _positions;
			}

			set {
				_positions = value;
			}
		}
	    public List<BuffInfo> buffs {
			get {
				return _buffs;
			}

			set {
				_buffs = value;
			}
		}
	    public int horseId {
			get {
				return _horseId;
			}

			set {
				_horseId = value;
			}
		}
	    public int equipPetId {
			get {
				return _equipPetId;
			}

			set {
				_equipPetId = value;
			}
		}
	    public int attackSpeed {
			get {
				return _attackSpeed;
			}

			set {
				_attackSpeed = value;
			}
		}
	    public string guildName {
			get {
				return _guildName;
			}

			set {
				_guildName = value;
			}
		}
	    public byte allStrength {
			get {
				return _allStrength;
			}

			set {
				_allStrength = value;
			}
		}
	    public int pkValue {
			get {
				return _pkValue;
			}

			set {
				_pkValue = value;
			}
		}
	    public int topTitleId {
			get {
				return _topTitleId;
			}

			set {
				_topTitleId = value;
			}
		}
	    public List<int> suitEffectIds {
			get {
				return _suitEffectIds;
			}

			set {
				_suitEffectIds = value;
			}
		}
	    public int magicQuality {
			get {
				return _magicQuality;
			}

			set {
				_magicQuality = value;
			}
		}
	    public int magicStar {
			get {
				return _magicStar;
			}

			set {
				_magicStar = value;
			}
		}
	    public byte guildGroup {
			get {
				return _guildGroup;
			}

			set {
				_guildGroup = value;
			}
		}
	    public byte hookLeave {
			get {
				return _hookLeave;
			}

			set {
				_hookLeave = value;
			}
		}
	    public List<RareEffect> rareEffects {
			get {
				return _rareEffects;
			}

			set {
				_rareEffects = value;
			}
		}
	    public byte vipStage {
			get {
				return _vipStage;
			}

			set {
				_vipStage = value;
			}
		}
	    public byte vipLevel {
			get {
				return _vipLevel;
			}

			set {
				_vipLevel = value;
			}
		}
	    public List<byte> elementEntitys {
			get {
				return _elementEntitys;
			}

			set {
				_elementEntitys = value;
			}
		}
	    public int newTitleId {
			get {
				return _newTitleId;
			}

			set {
				_newTitleId = value;
			}
		}
	    public byte isClone {
			get {
				return _isClone;
			}

			set {
				_isClone = value;
			}
		}
	    public int armorFashion {
			get {
				return _armorFashion;
			}

			set {
				_armorFashion = value;
			}
		}
	    public int weaponFashion {
			get {
				return _weaponFashion;
			}

			set {
				_weaponFashion = value;
			}
		}
	    public int weaponOtherFashion {
			get {
				return _weaponOtherFashion;
			}

			set {
				_weaponOtherFashion = value;
			}
		}
	    public bool showFashion {
			get {
				return _showFashion;
			}

			set {
				_showFashion = value;
			}
		}
	    public string serverName {
			get {
				return _serverName;
			}

			set {
				_serverName = value;
			}
		}
	    public bool isInvade {
			get {
				return _isInvade;
			}

			set {
				_isInvade = value;
			}
		}
	    public int mineToolQid {
			get {
				return _mineToolQid;
			}

			set {
				_mineToolQid = value;
			}
		}
	    public int mineCount {
			get {
				return _mineCount;
			}

			set {
				_mineCount = value;
			}
		}
	    public bool isGather {
			get {
				return _isGather;
			}

			set {
				_isGather = value;
			}
		}
	    public bool isPuppet {
			get {
				return _isPuppet;
			}

			set {
				_isPuppet = value;
			}
		}
	    public int dragonId {
			get {
				return _dragonId;
			}

			set {
				_dragonId = value;
			}
		}
		/// <summary>
		/// Serializes in exactly the order reading() consumes. No value is validated, and the
		/// method always returns true. Every list property must be non-null when this runs, because
		/// each loop reads its Count.
		/// </summary>
		protected override bool writing()
		{

			writeLong(this.userId);
			writeLong(this.personId);
			writeString(this.name);
			writeInt(this.job);
			writeInt(this.level);
			writeInt(this.mapId);
			// Coordinates are ints here but use the short-width writer, matching readShort in
			// reading().
			writeShort(this.x);
			writeShort(this.y);
			writeLong(this.hp);
			writeLong(this.maxHp);
			writeInt(this.mp);
			writeInt(this.fp);
			writeInt(this.maxMp);
			writeInt(this.shield);
			writeInt(this.maxShield);
			writeInt(this.speed);
			writeInt(this.state);
			writeInt(this.weapon);
			writeByte(this.weaponStreng);
			writeInt(this.weapon_other);
			writeInt(this.weaponStreng_other);
			writeInt(this.armor);
			writeInt(this.armorStreng);
			writeInt(this.wing);
			writeInt(this.wingStreng);
			writeInt(this.dir);
			writeLong(this.team);
			writeLong(this.guild);
			// Every list is framed the same way: a short count, then its items. With buffs holding
			// two entries, the output is a short 2 followed by two BuffInfo beans, each written
			// through writeBean.
			writeShort(this.positions.Count);
			for (int i1 = 0; i1 < this.positions.Count; i1++) {
                writeByte (_positions[i1]);
			}
			writeShort(this.buffs.Count);
			for (int i2 = 0; i2 < this.buffs.Count; i2++) {
                writeBean(this.buffs[i2]);
			}
			// horseId goes out with writeShort even though the property is an int. reading() uses
			// readShort at the same point.
			writeShort(this.horseId);
			writeInt(this.equipPetId);
			writeInt(this.attackSpeed);
			writeString(this.guildName);
			writeByte(this.allStrength);
			writeInt(this.pkValue);
			writeInt(this.topTitleId);
			// suitEffectIds entries are written as full ints after the count, unlike positions and
			// elementEntitys, which use one byte per entry.
			writeShort(this.suitEffectIds.Count);
			for (int i3 = 0; i3 < this.suitEffectIds.Count; i3++) {
                writeInt (_suitEffectIds[i3]);
			}
			writeInt(this.magicQuality);
			writeInt(this.magicStar);
			writeByte(this.guildGroup);
			writeByte(this.hookLeave);
			// rareEffects sits between hookLeave and vipStage. reading() must consume the
			// RareEffect beans at exactly this point, or every later field would be read from the
			// wrong offset.
			writeShort(this.rareEffects.Count);
			for (int i4 = 0; i4 < this.rareEffects.Count; i4++) {
                writeBean(this.rareEffects[i4]);
			}
			writeByte(this.vipStage);
			writeByte(this.vipLevel);
			writeShort(this.elementEntitys.Count);
			for (int i5 = 0; i5 < this.elementEntitys.Count; i5++) {
                writeByte (_elementEntitys[i5]);
			}
			writeInt(this.newTitleId);
			writeByte(this.isClone);
			writeInt(this.armorFashion);
			writeInt(this.weaponFashion);
			writeInt(this.weaponOtherFashion);
			// From here to the end, bools, a string and ints are interleaved. Their order must
			// match the tail of reading() one for one.
			writeBool(this.showFashion);
			writeString(this.serverName);
			writeBool(this.isInvade);
			writeInt(this.mineToolQid);
			writeInt(this.mineCount);
			writeBool(this.isGather);
			writeBool(this.isPuppet);
			writeInt(this.dragonId);
			return true;
		}

		/// <summary>
		/// Rebuilds the player from the stream, field by field, in writing()'s order. It returns
		/// true whatever it reads. Each list length comes straight from the data, with no upper
		/// bound checked.
		/// </summary>
		protected override bool reading()
		{
			this.userId = readLong();
			this.personId = readLong();
			this.name = readString();
			this.job = readInt();
			this.level = readInt();
			this.mapId = readInt();
			this.x = readShort();
			this.y = readShort();
			this.hp = readLong();
			this.maxHp = readLong();
			this.mp = readInt();
			this.fp = readInt();
			this.maxMp = readInt();
			this.shield = readInt();
			this.maxShield = readInt();
			this.speed = readInt();
			this.state = readInt();
			this.weapon = readInt();
			this.weaponStreng = readByte();
			this.weapon_other = readInt();
			this.weaponStreng_other = readInt();
			this.armor = readInt();
			this.armorStreng = readInt();
			this.wing = readInt();
			this.wingStreng = readInt();
			this.dir = readInt();
			this.team = readLong();
			this.guild = readLong();
			// Each count is read into a local that bounds its loop. A zero count adds nothing and
			// leaves the list as it was.
			int i1 = readShort();
			for (int i2 = 0; i2 < i1; i2++) {
                this.positions.Add(readByte());
			}
			int i3 = readShort();
			for (int i4 = 0; i4 < i3; i4++) {
                this.buffs.Add(this.readBean<BuffInfo>());
			}
			this.horseId = readShort();
			this.equipPetId = readInt();
			this.attackSpeed = readInt();
			this.guildName = readString();
			this.allStrength = this.readByte();
			this.pkValue = readInt();
			this.topTitleId = readInt();
			// Each suitEffectIds entry is read as a full int, mirroring writeInt in writing().
			int i5 = readShort();
			for (int i6 = 0; i6 < i5; i6++) {
                this.suitEffectIds.Add(readInt());
			}
			this.magicQuality = this.readInt();
			this.magicStar = this.readInt();
			this.guildGroup = readByte();
			this.hookLeave = readByte();
			// RareEffect beans are built by readBean<RareEffect>() and appended in stream order.
			int i7 = readShort();
			for (int i8 = 0; i8 < i7; i8++) {
                this.rareEffects.Add(this.readBean<RareEffect>());
			}
			this.vipStage = readByte();
			this.vipLevel = readByte();
			int i9 = readShort();
			for (int i10 = 0; i10 < i9; i10++) {
                this.elementEntitys.Add(readByte());
			}
			this.newTitleId = readInt();
			// isClone is read as a byte, not a bool, matching writeByte in writing().
			this.isClone = readByte();
			this.armorFashion = readInt();
			this.weaponFashion = readInt();
			this.weaponOtherFashion = readInt();
			this.showFashion = readBool();
			this.serverName = readString();
			this.isInvade = readBool();
			this.mineToolQid = readInt();
			this.mineCount = readInt();
			this.isGather = readBool();
			this.isPuppet = readBool();
			// dragonId closes the layout in both methods, so a field appended after it must be
			// added at the end of writing() and reading() alike.
			this.dragonId = readInt();
			return true;
		}
	}
}
