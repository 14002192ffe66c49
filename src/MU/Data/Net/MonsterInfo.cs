/*
 * Holds one monster's state as a Bean that the network layer serializes. writing() sends each
 * field in a fixed order and width, and reading() takes the same sequence back into the
 * properties. The stream carries no field tags, so the two methods must stay in lockstep: a field
 * added, removed or resized in one has to change the same way at the same spot in the other. Lists
 * go out as a short count followed by their elements, and each BuffInfo is nested through
 * writeBean.
 */
using System.Collections.Generic;
using System;

namespace MU.Data.Net
{
	public class MonsterInfo:Bean 
	{
		private long _monsterId;
		private int _monsterModelId;
		private byte _birth;
		private int _level;
		private int _x;
		private int _y;
		private long _hp;
		private long _maxHp;
		private int _speed;
		private int _dir;
		private int _thump;
		/// <summary>
		/// Starts empty so reading() can append straight into it. reading() never clears it, so
		/// reading into a reused instance keeps the earlier entries ahead of the new ones.
		/// </summary>
		private List<byte>  _positions= new List<byte>();
		private List<BuffInfo>  _buffs= new List<BuffInfo>();
		private byte _dynamicAttr;
		private int _monsterType;
		private int _bossBlood;
	    public long monsterId {
			get {
				return _monsterId;
			}

			set {
				_monsterId = value;
			}
		}
	    public int monsterModelId {
			get {
				return _monsterModelId;
			}

			set {
				_monsterModelId = value;
			}
		}
	    public byte birth {
			get {
				return _birth;
			}

			set {
				_birth = value;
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
	    public int speed {
			get {
				return _speed;
			}

			set {
				_speed = value;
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
	    public int thump {
			get {
				return _thump;
			}

			set {
				_thump = value;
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
	    public byte dynamicAttr {
			get {
				return _dynamicAttr;
			}

			set {
				_dynamicAttr = value;
			}
		}
	    public int monsterType {
			get {
				return _monsterType;
			}

			set {
				_monsterType = value;
			}
		}
	    public int bossBlood {
			get {
				return _bossBlood;
			}

			set {
				_bossBlood = value;
			}
		}
		/// <summary>
		/// The order and widths here define the wire layout that reading() expects. Nothing is
		/// checked, and the method always returns true.
		/// </summary>
		protected override bool writing()
		{

			writeLong(this.monsterId);
			writeInt(this.monsterModelId);
			writeByte(this.birth);
			writeInt(this.level);
			// x and y are ints in memory but go out through writeShort, matching readShort in
			// reading(), so coordinates travel in a short-width field.
			writeShort(this.x);
			writeShort(this.y);
			writeLong(this.hp);
			writeLong(this.maxHp);
			writeInt(this.speed);
			writeInt(this.dir);
			writeInt(this.thump);
			// Count prefix, then one byte per entry: three positions produce a short 3 followed by
			// three bytes. positions must be non-null here, since its Count is read.
			writeShort(this.positions.Count);
			for (int i1 = 0; i1 < this.positions.Count; i1++) {
                writeByte (_positions[i1]);
			}
			writeShort(this.buffs.Count);
			for (int i2 = 0; i2 < this.buffs.Count; i2++) {
                writeBean(this.buffs[i2]);
			}
			// These three fields come after the buff list, so the reader reaches them only after
			// every BuffInfo has been consumed.
			writeByte(dynamicAttr);
			writeInt(monsterType);
			writeInt(bossBlood);
			return true;
		}

		protected override bool reading()
		{
			this.monsterId = readLong();
			this.monsterModelId = readInt();
			this.birth = readByte();
			this.level = readInt();
			this.x = readShort();
			this.y = readShort();
			this.hp = readLong();
			this.maxHp = readLong();
			this.speed = readInt();
			this.dir = readInt();
			this.thump = readInt();
			// The count read here bounds the loop. A count of zero adds nothing and moves straight
			// on to the buff count.
			int i1 = readShort();
			for (int i2 = 0; i2 < i1; i2++) {
                this.positions.Add(readByte());
			}
			int i3 = readShort();
			for (int i4 = 0; i4 < i3; i4++) {
                this.buffs.Add(this.readBean<BuffInfo>());
			}
			this.dynamicAttr = this.readByte();
			monsterType = readInt();
			bossBlood = readInt();
			return true;
		}
	}
}
