/* ReqSyncPlayerOrderInfoMessage.cs
 * 103324
 */

using System.Collections.Generic;

namespace MU.Data.Net
{
	/// <summary>
	/// Packs a wide player profile into one message and back: account and name, currencies and
	/// experience, a run of level-and-time pairs, an attribute list, fight power, equipment, gem,
	/// skill and pet data as strings, mount, horse weapon and hidden weapon values, rank, realm,
	/// recharge and pata values, and a list of int ids. Properties are plain get/set pairs.
	/// writing() emits every field in one fixed order and reading() assigns them in the same order,
	/// so the pair defines the wire layout. The two list members are each sent as a short count
	/// followed by their items; every other field is a single value or a string.
	/// </summary>
	public class ReqSyncPlayerOrderInfoMessage : Message
	{
		//玩家ID
		private long _playerId;
		//帐号
		private string _userId;
		//名字
		private string _name;
		//性别
		private byte _sex;
		//国家
		private int _country;
		//铜币
		private int _money;
		//经验
		private long _exp;
		//真气
		private int _zhenqi;
		//阅历
		private int _avatar;
		//主线任务
		private int _chapter;
		//声望
		private int _prestige;
		//皇城战Buffid
		private int _kingCityBuffId;
		//VIP等级
		private int _vipId;
		//等级
		private int _level;
		//等级升级时间
		private long _levelUpTime;
		//修为
		private int _eventcut;
		//吐纳节
		private long _eventcutTime;
		//武学等级
		private int _skillLevel;
		//武学时间
		private long _skillTime;
		//场景ID
		private int _mapId;
		//修为节
		private int _longyuanSection;
		//修为等级
		private int _longyuanLevel;
		//修炼时间
		private long _longyuanTime;
		//属性列表
		private List<PlayerAttributeItem>_attributes=new List<PlayerAttributeItem>();
		//战斗力:战斗力排序（多返回我自己的战斗力不参加排序）
		private int _fightPower;
		//装备:装备格子数据(strenId:装备强化等级:grade:宝石数,逗号分隔)
		private string _equip;
		//宝石:宝石数据
		private string _gem;
		//技能:技能格子数据
		private string _skills;
		//坐骑阶:外观变化格式为TT005
		private int _horseStage;
		//坐骑等级
		private int _horseLevel;
		//坐骑技能等级
		private int _horseSkillLevel;
		//训养时间
		private long _horseTime;
		//坐骑装备
		private string _horseEquip;
		//坐骑技能
		private string _horseSkill;
		//宠物:所有被解锁的宠物(1;2)
		private string _pets;
		//军衔等级
		private byte _rankLevel;
		//军衔积分
		private int _rankPoint;
		//消耗元宝:今古排行
		private int _costGold;
		//金弓数据(layer=当前层|level=当前等级|2,启动|10|3表示此装备技能在2格子|技能等级是10|已经启动)
		private string _arrowInfo;
		//马印层数
		private int _horseWeaponLayer;
		//马印等级
		private int _horseWeaponLevel;
		//马印装备
		private string _horseWeaponSkill;
		//马印启动时间
		private long _horseWeaponTime;
		//隐兵层数
		private int _hiddenWeaponLayer;
		//隐兵等级
		private int _hiddenWeaponLevel;
		//隐兵启动技能
		private string _hiddenWeaponSkill;
		//隐兵时间
		private long _hiddenWeaponTime;
		//内外阴阳境级数
		private int _realmLevel;
		//内外阴阳境强化级数
		private int _realmIntensifyLevel;
		//职业
		private byte _job;
		//累计储值
		private int _rechargeGold;
		//累计储值
		private long _rechargeTime;
		//闯塔层数
		private int _pataId;
		//闯塔时间
		private long _pataTime;
		//坐骑经验
		private int _horseExp;
		//被动技能
		private List<int>_suitEffectIds=new List<int>();
		//消耗绑定元宝
		private int _costgoldhefu;
		//强化总次数
		private int _intensifyCount;
		//游历之书解锁的卡牌数量
		private int _monsterBookNum;
		
		//玩家ID
		public long playerId
		{
			set
			{
				this._playerId = value;
			}
			get
			{
				return _playerId;
			}
		}
		
		//帐号
		public string userId
		{
			set
			{
				this._userId = value;
			}
			get
			{
				return _userId;
			}
		}
		
		//名字
		public string name
		{
			set
			{
				this._name = value;
			}
			get
			{
				return _name;
			}
		}
		
		//性别
		public byte sex
		{
			set
			{
				this._sex = value;
			}
			get
			{
				return _sex;
			}
		}
		
		//国家
		public int country
		{
			set
			{
				this._country = value;
			}
			get
			{
				return _country;
			}
		}
		
		//铜币
		public int money
		{
			set
			{
				this._money = value;
			}
			get
			{
				return _money;
			}
		}
		
		//经验
		public long exp
		{
			set
			{
				this._exp = value;
			}
			get
			{
				return _exp;
			}
		}
		
		//真气
		public int zhenqi
		{
			set
			{
				this._zhenqi = value;
			}
			get
			{
				return _zhenqi;
			}
		}
		
		//阅历
		public int avatar
		{
			set
			{
				this._avatar = value;
			}
			get
			{
				return _avatar;
			}
		}
		
		//主线任务
		public int chapter
		{
			set
			{
				this._chapter = value;
			}
			get
			{
				return _chapter;
			}
		}
		
		//声望
		public int prestige
		{
			set
			{
				this._prestige = value;
			}
			get
			{
				return _prestige;
			}
		}
		
		//皇城战Buffid
		public int kingCityBuffId
		{
			set
			{
				this._kingCityBuffId = value;
			}
			get
			{
				return _kingCityBuffId;
			}
		}
		
		//VIP等级
		public int vipId
		{
			set
			{
				this._vipId = value;
			}
			get
			{
				return _vipId;
			}
		}
		
		//等级
		public int level
		{
			set
			{
				this._level = value;
			}
			get
			{
				return _level;
			}
		}
		
		//等级升级时间
		public long levelUpTime
		{
			set
			{
				this._levelUpTime = value;
			}
			get
			{
				return _levelUpTime;
			}
		}
		
		//修为
		public int eventcut
		{
			set
			{
				this._eventcut = value;
			}
			get
			{
				return _eventcut;
			}
		}
		
		//吐纳节
		public long eventcutTime
		{
			set
			{
				this._eventcutTime = value;
			}
			get
			{
				return _eventcutTime;
			}
		}
		
		//武学等级
		public int skillLevel
		{
			set
			{
				this._skillLevel = value;
			}
			get
			{
				return _skillLevel;
			}
		}
		
		//武学时间
		public long skillTime
		{
			set
			{
				this._skillTime = value;
			}
			get
			{
				return _skillTime;
			}
		}
		
		//场景ID
		public int mapId
		{
			set
			{
				this._mapId = value;
			}
			get
			{
				return _mapId;
			}
		}
		
		//修为节
		public int longyuanSection
		{
			set
			{
				this._longyuanSection = value;
			}
			get
			{
				return _longyuanSection;
			}
		}
		
		//修为等级
		public int longyuanLevel
		{
			set
			{
				this._longyuanLevel = value;
			}
			get
			{
				return _longyuanLevel;
			}
		}
		
		//修炼时间
		public long longyuanTime
		{
			set
			{
				this._longyuanTime = value;
			}
			get
			{
				return _longyuanTime;
			}
		}
		
		//属性列表
		public List<PlayerAttributeItem> attributes
		{
			// Must not be set to null: writing() reads Count and reading() calls Add on this list.
			// The list passed in is stored itself, not copied.
			set
			{
				this._attributes = value;
			}
			// Returns the live list, so items added through this getter are written out by the
			// next writing() call.
			get
			{
				return _attributes;
			}
		}
		
		//战斗力:战斗力排序（多返回我自己的战斗力不参加排序）
		public int fightPower
		{
			set
			{
				this._fightPower = value;
			}
			get
			{
				return _fightPower;
			}
		}
		
		//装备:装备格子数据(strenId:装备强化等级:grade:宝石数,逗号分隔)
		public string equip
		{
			set
			{
				this._equip = value;
			}
			get
			{
				return _equip;
			}
		}
		
		//宝石:宝石数据
		public string gem
		{
			set
			{
				this._gem = value;
			}
			get
			{
				return _gem;
			}
		}
		
		//技能:技能格子数据
		public string skills
		{
			set
			{
				this._skills = value;
			}
			get
			{
				return _skills;
			}
		}
		
		//坐骑阶:外观变化格式为TT005
		public int horseStage
		{
			set
			{
				this._horseStage = value;
			}
			get
			{
				return _horseStage;
			}
		}
		
		//坐骑等级
		public int horseLevel
		{
			set
			{
				this._horseLevel = value;
			}
			get
			{
				return _horseLevel;
			}
		}
		
		//坐骑技能等级
		public int horseSkillLevel
		{
			set
			{
				this._horseSkillLevel = value;
			}
			get
			{
				return _horseSkillLevel;
			}
		}
		
		//训养时间
		public long horseTime
		{
			set
			{
				this._horseTime = value;
			}
			get
			{
				return _horseTime;
			}
		}
		
		//坐骑装备
		public string horseEquip
		{
			set
			{
				this._horseEquip = value;
			}
			get
			{
				return _horseEquip;
			}
		}
		
		//坐骑技能
		public string horseSkill
		{
			set
			{
				this._horseSkill = value;
			}
			get
			{
				return _horseSkill;
			}
		}
		
		//宠物:所有被解锁的宠物(1;2)
		public string pets
		{
			set
			{
				this._pets = value;
			}
			get
			{
				return _pets;
			}
		}
		
		//军衔等级
		public byte rankLevel
		{
			set
			{
				this._rankLevel = value;
			}
			get
			{
				return _rankLevel;
			}
		}
		
		//军衔积分
		public int rankPoint
		{
			set
			{
				this._rankPoint = value;
			}
			get
			{
				return _rankPoint;
			}
		}
		
		//消耗元宝:今古排行
		public int costGold
		{
			set
			{
				this._costGold = value;
			}
			get
			{
				return _costGold;
			}
		}
		
		//金弓数据(layer=当前层|level=当前等级|2,启动|10|3表示此装备技能在2格子|技能等级是10|已经启动)
		public string arrowInfo
		{
			set
			{
				this._arrowInfo = value;
			}
			get
			{
				return _arrowInfo;
			}
		}
		
		//马印层数
		public int horseWeaponLayer
		{
			set
			{
				this._horseWeaponLayer = value;
			}
			get
			{
				return _horseWeaponLayer;
			}
		}
		
		//马印等级
		public int horseWeaponLevel
		{
			set
			{
				this._horseWeaponLevel = value;
			}
			get
			{
				return _horseWeaponLevel;
			}
		}
		
		//马印装备
		public string horseWeaponSkill
		{
			set
			{
				this._horseWeaponSkill = value;
			}
			get
			{
				return _horseWeaponSkill;
			}
		}
		
		//马印启动时间
		public long horseWeaponTime
		{
			set
			{
				this._horseWeaponTime = value;
			}
			get
			{
				return _horseWeaponTime;
			}
		}
		
		//隐兵层数
		public int hiddenWeaponLayer
		{
			set
			{
				this._hiddenWeaponLayer = value;
			}
			get
			{
				return _hiddenWeaponLayer;
			}
		}
		
		//隐兵等级
		public int hiddenWeaponLevel
		{
			set
			{
				this._hiddenWeaponLevel = value;
			}
			get
			{
				return _hiddenWeaponLevel;
			}
		}
		
		//隐兵启动技能
		public string hiddenWeaponSkill
		{
			set
			{
				this._hiddenWeaponSkill = value;
			}
			get
			{
				return _hiddenWeaponSkill;
			}
		}
		
		//隐兵时间
		public long hiddenWeaponTime
		{
			set
			{
				this._hiddenWeaponTime = value;
			}
			get
			{
				return _hiddenWeaponTime;
			}
		}
		
		//内外阴阳境级数
		public int realmLevel
		{
			set
			{
				this._realmLevel = value;
			}
			get
			{
				return _realmLevel;
			}
		}
		
		//内外阴阳境强化级数
		public int realmIntensifyLevel
		{
			set
			{
				this._realmIntensifyLevel = value;
			}
			get
			{
				return _realmIntensifyLevel;
			}
		}
		
		//职业
		public byte job
		{
			set
			{
				this._job = value;
			}
			get
			{
				return _job;
			}
		}
		
		//累计储值
		public int rechargeGold
		{
			set
			{
				this._rechargeGold = value;
			}
			get
			{
				return _rechargeGold;
			}
		}
		
		//累计储值
		public long rechargeTime
		{
			set
			{
				this._rechargeTime = value;
			}
			get
			{
				return _rechargeTime;
			}
		}
		
		//闯塔层数
		public int pataId
		{
			set
			{
				this._pataId = value;
			}
			get
			{
				return _pataId;
			}
		}
		
		//闯塔时间
		public long pataTime
		{
			set
			{
				this._pataTime = value;
			}
			get
			{
				return _pataTime;
			}
		}
		
		//坐骑经验
		public int horseExp
		{
			set
			{
				this._horseExp = value;
			}
			get
			{
				return _horseExp;
			}
		}
		
		//被动技能
		public List<int> suitEffectIds
		{
			// Same rule as for attributes: a null list here fails in writing() at Count and in
			// reading() at Add.
			set
			{
				this._suitEffectIds = value;
			}
			get
			{
				return _suitEffectIds;
			}
		}
		
		//消耗绑定元宝
		public int costgoldhefu
		{
			set
			{
				this._costgoldhefu = value;
			}
			get
			{
				return _costgoldhefu;
			}
		}
		
		//强化总次数
		public int intensifyCount
		{
			set
			{
				this._intensifyCount = value;
			}
			get
			{
				return _intensifyCount;
			}
		}
		
		//游历之书解锁的卡牌数量
		public int monsterBookNum
		{
			set
			{
				this._monsterBookNum = value;
			}
			get
			{
				return _monsterBookNum;
			}
		}
		
		/// <summary>
		/// Writes the fields in declaration order; besides the strings, the two lists are the only
		/// variable-length parts, and true is returned after the last write.
		/// </summary>
		protected override bool writing()
		{
			writeLong(this._playerId);
			writeString(this._userId);
			writeString(this._name);
			writeByte(this._sex);
			writeInt(this._country);
			writeInt(this._money);
			writeLong(this._exp);
			writeInt(this._zhenqi);
			writeInt(this._avatar);
			writeInt(this._chapter);
			writeInt(this._prestige);
			writeInt(this._kingCityBuffId);
			writeInt(this._vipId);
			writeInt(this._level);
			// Each of these level-like ints is followed by its long time value, written with
			// writeLong, and reading() keeps the same int-then-long pairing.
			writeLong(this._levelUpTime);
			writeInt(this._eventcut);
			writeLong(this._eventcutTime);
			writeInt(this._skillLevel);
			writeLong(this._skillTime);
			writeInt(this._mapId);
			writeInt(this._longyuanSection);
			writeInt(this._longyuanLevel);
			writeLong(this._longyuanTime);
			// The attribute count goes out as a short ahead of the items; for example, two
			// attributes give the count 2 and then two PlayerAttributeItem beans, while an empty
			// list gives only the count 0.
			writeShort(this._attributes.Count);
			// Items are written in list order, each as a nested bean whose own layout is set by
			// PlayerAttributeItem.
			for (int i=0;i<this._attributes.Count;i++){
				writeBean(this._attributes[i]);
			}
			// _fightPower comes right after the last attribute bean, so its byte position shifts
			// with the list length; a reader must consume exactly the counted beans first.
			writeInt(this._fightPower);
			// The equipment, gem and skill data travel as raw strings; this class neither builds
			// nor checks their inner format.
			writeString(this._equip);
			writeString(this._gem);
			writeString(this._skills);
			writeInt(this._horseStage);
			writeInt(this._horseLevel);
			writeInt(this._horseSkillLevel);
			writeLong(this._horseTime);
			writeString(this._horseEquip);
			writeString(this._horseSkill);
			writeString(this._pets);
			writeByte(this._rankLevel);
			writeInt(this._rankPoint);
			writeInt(this._costGold);
			// _arrowInfo is passed through as one string; the format in its field comment is not
			// parsed or checked here.
			writeString(this._arrowInfo);
			writeInt(this._horseWeaponLayer);
			writeInt(this._horseWeaponLevel);
			writeString(this._horseWeaponSkill);
			writeLong(this._horseWeaponTime);
			writeInt(this._hiddenWeaponLayer);
			writeInt(this._hiddenWeaponLevel);
			writeString(this._hiddenWeaponSkill);
			writeLong(this._hiddenWeaponTime);
			writeInt(this._realmLevel);
			writeInt(this._realmIntensifyLevel);
			writeByte(this._job);
			writeInt(this._rechargeGold);
			writeLong(this._rechargeTime);
			writeInt(this._pataId);
			writeLong(this._pataTime);
			writeInt(this._horseExp);
			// Same count-then-items pattern for the int list: three ids give a short 3 followed by
			// three ints.
			writeShort(this._suitEffectIds.Count);
			for (int i=0;i<this._suitEffectIds.Count;i++){
				writeInt(this._suitEffectIds[i]);
			}
			// The last three ints follow the id list, so they too shift with its length.
			writeInt(this._costgoldhefu);
			writeInt(this._intensifyCount);
			writeInt(this._monsterBookNum);
			return true;
		}
		
		/// <summary>
		/// Returns the fixed id of this message type, matching the number in the header comment.
		/// </summary>
		public override int getId()
		{
			return 103324;
		}
		
		/// <summary>
		/// Declared without override and returns null; getServer below does the same.
		/// </summary>
		public string getQueue()
		{
			return null;
		}
		
		public string getServer()
		{
			return null;
		}
		
		/// <summary>
		/// Reads every field in the same order writing() sent them; scalar and string fields are
		/// overwritten, while the two lists are appended to.
		/// </summary>
		protected override bool reading()
		{
			this._playerId = readLong();
			this._userId = readString();
			this._name = readString();
			this._sex = readByte();
			this._country = readInt();
			this._money = readInt();
			this._exp = readLong();
			this._zhenqi = readInt();
			this._avatar = readInt();
			this._chapter = readInt();
			this._prestige = readInt();
			this._kingCityBuffId = readInt();
			this._vipId = readInt();
			this._level = readInt();
			this._levelUpTime = readLong();
			this._eventcut = readInt();
			this._eventcutTime = readLong();
			this._skillLevel = readInt();
			this._skillTime = readLong();
			this._mapId = readInt();
			this._longyuanSection = readInt();
			this._longyuanLevel = readInt();
			this._longyuanTime = readLong();
			// The count is read as a short into an int; with 0 the loop body never runs and the
			// list is left as it was.
			int _attributes_len=readShort();
			for (int _attributes_i=0;_attributes_i<_attributes_len;_attributes_i++){
			// Add appends to the existing list, so reading into a fresh instance, whose list
			// starts empty, yields exactly the items sent, while reading twice into one instance
			// keeps the earlier items as well.
			this._attributes.Add(readBean<PlayerAttributeItem>());
			}
			// Only after all counted beans are consumed does the stream reach _fightPower.
			this._fightPower = readInt();
			this._equip = readString();
			this._gem = readString();
			this._skills = readString();
			this._horseStage = readInt();
			this._horseLevel = readInt();
			this._horseSkillLevel = readInt();
			this._horseTime = readLong();
			this._horseEquip = readString();
			this._horseSkill = readString();
			this._pets = readString();
			this._rankLevel = readByte();
			this._rankPoint = readInt();
			this._costGold = readInt();
			this._arrowInfo = readString();
			this._horseWeaponLayer = readInt();
			this._horseWeaponLevel = readInt();
			this._horseWeaponSkill = readString();
			this._horseWeaponTime = readLong();
			this._hiddenWeaponLayer = readInt();
			this._hiddenWeaponLevel = readInt();
			this._hiddenWeaponSkill = readString();
			this._hiddenWeaponTime = readLong();
			this._realmLevel = readInt();
			this._realmIntensifyLevel = readInt();
			this._job = readByte();
			this._rechargeGold = readInt();
			this._rechargeTime = readLong();
			this._pataId = readInt();
			this._pataTime = readLong();
			this._horseExp = readInt();
			// Same short count as in writing(); each loop pass reads one int.
			int _suitEffectIds_len=readShort();
			for (int _suitEffectIds_i=0;_suitEffectIds_i<_suitEffectIds_len;_suitEffectIds_i++){
			// Also appends, keeping any ids already in the list.
			this._suitEffectIds.Add(readInt());
			}
			this._costgoldhefu = readInt();
			this._intensifyCount = readInt();
			// _monsterBookNum is the final field; new fields belong after it in both methods.
			this._monsterBookNum = readInt();
			return true;
		}
	}
}
