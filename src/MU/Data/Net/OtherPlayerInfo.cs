/*
 * Snapshot of another player's profile, gear, appearance and combat data that travels as one Bean.
 * writing() emits the leading scalars in declaration order, then each of the two lists as a short
 * count followed by that many nested beans, then the guild bean and the remaining scalars.
 * reading() pulls back the same sequence. The two methods form one wire contract: adding, removing
 * or reordering a field on one side only shifts every later value. The lists start empty from
 * their initializers, and reading() appends to them.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    /// <summary> 缓存其它玩家的属性</summary>
    public class OtherPlayerInfo : Bean
    {
        private long _personId;
        /// <summary>角色id</summary>
        public long personId { get { return _personId; } set { _personId = value; } }

        private string _name;
        /// <summary>角色名</summary>
        public string name { get { return _name; } set { _name = value; } }

        private int _job;
        /// <summary>职业</summary>
        public int job { get { return _job; } set { _job = value; } }

        private int _weapon;
        /// <summary>武器</summary>
        public int weapon { get { return _weapon; } set { _weapon = value; } }

        private int _weaponLevel;
        /// <summary>武器等级</summary>
        public int weaponLevel { get { return _weaponLevel; } set { _weaponLevel = value; } }

        private int _weaponOther;
        /// <summary>副武器</summary>
        public int weaponOther { get { return _weaponOther; } set { _weaponOther = value; } }

        private int _weaponOtherLevel;
        /// <summary>副武器level</summary>
        public int weaponOtherLevel { get { return _weaponOtherLevel; } set { _weaponOtherLevel = value; } }

        private int _armor;
        /// <summary>衣服</summary>
        public int armor { get { return _armor; } set { _armor = value; } }

        private int _armorLevel;
        /// <summary>衣服强化等级</summary>
        public int armorLevel { get { return _armorLevel; } set { _armorLevel = value; } }

        private int _wing;
        /// <summary>背饰</summary>
        public int wing { get { return _wing; } set { _wing = value; } }

        private int _wingLevel;
        /// <summary>背饰品质</summary>
        public int wingLevel { get { return _wingLevel; } set { _wingLevel = value; } }

        private long _guildId;
        /// <summary>公会id</summary>
        public long guildId { get { return _guildId; } set { _guildId = value; } }

        private int _horseLevel;
        /// <summary>良驹等级</summary>
        public int horseLevel { get { return _horseLevel; } set { _horseLevel = value; } }

        private int _level;
        /// <summary>角色级别</summary>
        public int level { get { return _level; } set { _level = value; } }

        private long _exp;
        /// <summary>经验</summary>
        public long exp { get { return _exp; } set { _exp = value; } }

        /// <summary>
        /// Starts as an empty list so reading() can Add into it directly and writing() can take
        /// Count when nothing was set. Assigning null through the setter would make writing() throw
        /// when it reads Count.
        /// </summary>
        private List<PlayerAttributeItem> _attributes = new List<PlayerAttributeItem>();
        /// <summary>战斗属性</summary>
        public List<PlayerAttributeItem> attributes { get { return _attributes; } set { _attributes = value; } }

        /// <summary>
        /// Follows the same rule as attributes: it starts empty, reading() fills it with EquipInfo
        /// beans, and it must not be null when writing() runs.
        /// </summary>
        private List<EquipInfo> _equips = new List<EquipInfo>();
        /// <summary>装备信息</summary>
        public List<EquipInfo> equips { get { return _equips; } set { _equips = value; } }

        /// <summary>
        /// Has no initializer, so it stays null until it is assigned or reading() fills it from the
        /// stream.
        /// </summary>
        private OtherGuildInfo _otherGuildInfo;
        /// <summary>公会信息</summary>
        public OtherGuildInfo otherGuildInfo { get { return _otherGuildInfo; } set { _otherGuildInfo = value; } }

        private int _fightpower;
        /// <summary>战斗力</summary>
        public int fightpower { get { return _fightpower; } set { _fightpower = value; } }

        private int _vipid;
        public int vipid { get { return _vipid; } set { _vipid = value; } }

        private byte _attributeCount;
        /// <summary>角色剩余属性点</summary>
        public byte attributeCount { get { return _attributeCount; } set { _attributeCount = value; } }

        /// <summary>
        /// Declared as an int but exchanged through writeShort and readShort, so it occupies the
        /// short slot in the stream.
        /// </summary>
        private int _artifactLv;
        /// <summary>神器等级（暂不使用）</summary>
        public int artifactLv { get { return _artifactLv; } set { _artifactLv = value; } }

        private int _magicQuelity;
        /// <summary>护身宝物品质</summary>
        public int magicQuelity { get { return _magicQuelity; } set { _magicQuelity = value; } }

        private int _magicStar;
        /// <summary>护身宝物星数</summary>
        public int magicStar { get { return _magicStar; } set { _magicStar = value; } }

        private int _toptitleId;
        /// <summary>最高称号ID</summary>
        public int toptitleId { get { return _toptitleId; } set { _toptitleId = value; } }

        private int _newTitleId;
        /// <summary>刚更换的称号Id(倍攻、伤害加成、防御加成)</summary>
        public int newTitleId { get { return _newTitleId; } set { _newTitleId = value; } }

        private int _armorFashion;
        /// <summary>时装-衣服</summary>
        public int armorFashion { get { return _armorFashion; } set { _armorFashion = value; } }

        private int _weaponFashion;
        /// <summary>时装-武器1</summary>
        public int weaponFashion { get { return _weaponFashion; } set { _weaponFashion = value; } }

        private int _weaponOtherFashion;
        /// <summary>时装-武器2</summary>
        public int weaponOtherFashion { get { return _weaponOtherFashion; } set { _weaponOtherFashion = value; } }

        private bool _showFashion;
        /// <summary>是否开启时装显示; true开启 false不开启</summary>
        public bool showFashion { get { return _showFashion; } set { _showFashion = value; } }

        /// <summary>
        /// Travels as a string and is the last field in both methods; nothing follows it.
        /// </summary>
        private string _serverName;
        /// <summary>角色来自哪个服 从1开始</summary>
        public string serverName { get { return _serverName; } set { _serverName = value; } }


        public OtherPlayerInfo()
        {
        }

        protected override bool writing()
        {
            // The stream starts with the long personId and the name string, and reading() begins
            // with the same two calls.
            writeLong(personId);
            writeString(name);
            writeInt(job);
            writeInt(weapon);
            writeInt(weaponLevel);
            writeInt(weaponOther);
            writeInt(weaponOtherLevel);
            writeInt(armor);
            writeInt(armorLevel);
            writeInt(wing);
            writeInt(wingLevel);
            writeLong(guildId);
            writeInt(horseLevel);
            writeInt(level);
            writeLong(exp);
            // The count goes out as a short before the items so the reader knows how many
            // PlayerAttributeItem beans to consume. For example, two attributes write 2 and then
            // two beans.
            writeShort(attributes.Count);
            for (int i = 0; i < attributes.Count; i++) {
                writeBean(attributes[i]);
            }
            // The equip list uses the same count-then-beans layout and comes right after the
            // attributes.
            writeShort(equips.Count);
            for (int i = 0; i < equips.Count; i++) {
                writeBean(equips[i]);
            }
            // The guild bean sits between the equip list and fightpower, matching the readBean
            // call in reading().
            writeBean(otherGuildInfo);
            writeInt(fightpower);
            writeInt(vipid);
            writeByte(attributeCount);
            // artifactLv is written with writeShort, not writeInt, and reading() matches this with
            // readShort.
            writeShort(artifactLv);
            writeInt(magicQuelity);
            writeInt(magicStar);
            writeInt(toptitleId);
            writeInt(newTitleId);
            writeInt(armorFashion);
            writeInt(weaponFashion);
            writeInt(weaponOtherFashion);
            writeBool(showFashion);
            writeString(serverName);
            return true;
        }

        protected override bool reading()
        {
            // Reads must follow writing() exactly. Reusing an instance adds new list entries after
            // the existing ones, because this method never clears the lists.
            personId = readLong();
            name = readString();
            job = readInt();
            weapon = readInt();
            weaponLevel = readInt();
            weaponOther = readInt();
            weaponOtherLevel = readInt();
            armor = readInt();
            armorLevel = readInt();
            wing = readInt();
            wingLevel = readInt();
            guildId = readLong();
            horseLevel = readInt();
            level = readInt();
            exp = readLong();
            {
                // Each list is read inside its own block so both can use a local named length. The
                // count read here decides how many beans are appended to attributes.
                int length = readShort();
                for (int i = 0; i < length; i++) {
                    attributes.Add(readBean<PlayerAttributeItem>());
                }
            }
            {
                // The equip count follows immediately after the last attribute bean, mirroring
                // writing().
                int length = readShort();
                for (int i = 0; i < length; i++) {
                    equips.Add(readBean<EquipInfo>());
                }
            }
            // readBean<OtherGuildInfo> replaces whatever otherGuildInfo held before the read.
            otherGuildInfo = readBean<OtherGuildInfo>();
            fightpower = readInt();
            vipid = readInt();
            attributeCount = readByte();
            // Reads the short that writing() produced for artifactLv and widens it into the int
            // property.
            artifactLv = readShort();
            magicQuelity = readInt();
            magicStar = readInt();
            toptitleId = readInt();
            newTitleId = readInt();
            armorFashion = readInt();
            weaponFashion = readInt();
            weaponOtherFashion = readInt();
            showFashion = readBool();
            serverName = readString();
            return true;
        }
    }
}
