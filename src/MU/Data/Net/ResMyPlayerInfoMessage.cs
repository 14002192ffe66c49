/*
 * Holds the full state of the player's own character as one network message and turns it into a
 * fixed sequence of primitive values and back. The two halves are writing, which pushes every
 * property through the inherited write calls, and reading, which pulls the same values back in the
 * same order through the inherited read calls. Both walk one flat layout: scalars in a fixed
 * order, with each list preceded by a short element count. Any field added, removed, reordered or
 * resized on one side must change the same way on the other, or every later value is read from the
 * wrong place.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace MU.Data.Net
{
    /// <summary>
    /// Plain data holder whose only behaviour is the paired writing and reading overrides plus a
    /// fixed message id. All state lives in the private fields below, and each public property
    /// reads or replaces exactly one of them.
    /// </summary>
    public class ResMyPlayerInfoMessage : Message
    {

        /// <summary>
        /// The wire layout opens with this value, written and read as a long before any other
        /// field.
        /// </summary>
        private long _userId;

        private long _personId;

        private string _name;

        private int _job;

        private int _gm;

        private long _createTime;

        private int _level;

        private int _mapId;

        /// <summary>
        /// Kept as an int in memory but carried by the short-sized write and read calls, as is _y
        /// below. Both ends depend on that narrower width.
        /// </summary>
        private int _x;

        private int _y;

        private int _state;

        private int _pkState;

        private long _exp;

        private int _dir;

        private int _shield;

        private int _maxShield;

        /// <summary>
        /// Every list field is created here, so a freshly constructed message can be filled by
        /// reading through Add without first assigning a list.
        /// </summary>
        private List<PlayerAttributeItem> _attributes = new List<PlayerAttributeItem>();

        private List<EquipInfo> _equips = new List<EquipInfo>();

        /// <summary>
        /// _cellnum and _storecellnum are ints here but travel through the short-sized calls.
        /// </summary>
        private int _cellnum;

        private int _storecellnum;

        private List<ItemInfo> _items = new List<ItemInfo>();

        /// <summary>
        /// The id goes through the short-sized calls while its paired time field uses the int-sized
        /// calls. The two widths differ on the wire.
        /// </summary>
        private int _coolDowningCellGridId;

        private int _coolDowningCellGridTime;

        private int _money;

        private int _gold;

        private int _bindgold;

        private int _spirit;

        /// <summary>
        /// A byte field, sent with writeByte and read with readByte, unlike the int-sized
        /// neighbours around it.
        /// </summary>
        private byte _nonage;

        /// <summary>
        /// Another int that travels as a short on the wire.
        /// </summary>
        private int _horseid;

        private int _maintaskId;

        private int _vipid;

        /// <summary>
        /// Unlike the bean lists, this one holds bare ints, each written with writeInt after a
        /// short count.
        /// </summary>
        private List<int> _attibute_one = new List<int>();

        private long _teamId;

        private long _guildId;

        private string _guildName;

        private int _pkValue;

        /// <summary>
        /// Each entry is a bare long, written with writeLong after a short count.
        /// </summary>
        private List<long> _enemys = new List<long>();

        private int _toptitleid;

        private int _usedtitleid;

        /// <summary>
        /// Elements are TitleInfo beans, so their own layout is whatever writeBean and readBean do
        /// for that type.
        /// </summary>
        private List<TitleInfo> _titleidlist = new List<TitleInfo>();

        private List<int> _suitEffectIds = new List<int>();

        private int _clientConfig;

        private int _magicQuelity;

        private int _magicStar;

        /// <summary>
        /// _isInBlackRoom, _jobLevel, _guildGroup and _isRecharge below are bytes and are each
        /// carried as one writeByte or readByte value.
        /// </summary>
        private byte _isInBlackRoom;

        private byte _jobLevel;

        private byte _guildGroup;

        private int _lastTitle;

        private long _innatePoint;

        private byte _isRecharge;

        private int _newTitleId;

        private int _armorFashion;

        private int _weaponFashion;

        private int _weaponOtherFashion;

        /// <summary>
        /// The only bool field. It goes through writeBool and readBool, so its encoded width is set
        /// by those calls.
        /// </summary>
        private bool _showFashion;

        /// <summary>
        /// Third string in the layout after _name and _guildName. It sits between the fashion
        /// values and the two mine point longs.
        /// </summary>
        private string _serverName;

        private long _mineInvadePoint;

        private long _mineDefendPoint;
        /// <summary>
        /// The last value in both writing and reading. A new field appended after it must be added
        /// at the end of both methods.
        /// </summary>
        private int _dragonId;





        /// <summary>
        /// Builds an empty message. Scalars start at their defaults, strings at null, and the lists
        /// are the empty ones from the field initializers.
        /// </summary>
        public ResMyPlayerInfoMessage()
        {
        }

        /// <summary>
        /// Each property below only stores or returns its backing field. Nothing is validated,
        /// clamped or copied on the way in or out.
        /// </summary>
        public long userId
        {
            set
            {
                this._userId = value;
            }
            get
            {
                return this._userId;
            }
        }

        public long personId
        {
            set
            {
                this._personId = value;
            }
            get
            {
                return this._personId;
            }
        }

        public string name
        {
            set
            {
                this._name = value;
            }
            get
            {
                return this._name;
            }
        }

        public int job
        {
            set
            {
                this._job = value;
            }
            get
            {
                return this._job;
            }
        }

        public int gm
        {
            set
            {
                this._gm = value;
            }
            get
            {
                return this._gm;
            }
        }

        public long createTime
        {
            set
            {
                this._createTime = value;
            }
            get
            {
                return this._createTime;
            }
        }

        public int level
        {
            set
            {
                this._level = value;
            }
            get
            {
                return this._level;
            }
        }

        public int mapId
        {
            set
            {
                this._mapId = value;
            }
            get
            {
                return this._mapId;
            }
        }

        public int x
        {
            set
            {
                this._x = value;
            }
            get
            {
                return this._x;
            }
        }

        public int y
        {
            set
            {
                this._y = value;
            }
            get
            {
                return this._y;
            }
        }

        public int state
        {
            set
            {
                this._state = value;
            }
            get
            {
                return this._state;
            }
        }

        public int pkState
        {
            set
            {
                this._pkState = value;
            }
            get
            {
                return this._pkState;
            }
        }

        public long exp
        {
            set
            {
                this._exp = value;
            }
            get
            {
                return this._exp;
            }
        }

        public int dir
        {
            set
            {
                this._dir = value;
            }
            get
            {
                return this._dir;
            }
        }

        public int shield
        {
            set
            {
                this._shield = value;
            }
            get
            {
                return this._shield;
            }
        }

        public int maxShield
        {
            set
            {
                this._maxShield = value;
            }
            get
            {
                return this._maxShield;
            }
        }

        /// <summary>
        /// The setter stores the caller's list reference as given, so later changes to that list
        /// show up in this message. Passing null makes writing throw when it reads Count.
        /// </summary>
        public List<PlayerAttributeItem> attributes
        {
            set
            {
                this._attributes = value;
            }
            get
            {
                return this._attributes;
            }
        }

        /// <summary>
        /// Same reference-storing setter as attributes. writing also needs this list to be
        /// non-null.
        /// </summary>
        public List<EquipInfo> equips
        {
            set
            {
                this._equips = value;
            }
            get
            {
                return this._equips;
            }
        }

        public int cellnum
        {
            set
            {
                this._cellnum = value;
            }
            get
            {
                return this._cellnum;
            }
        }

        public int storecellnum
        {
            set
            {
                this._storecellnum = value;
            }
            get
            {
                return this._storecellnum;
            }
        }

        /// <summary>
        /// Replacing this list swaps the whole inventory list that writing will send and reading
        /// will append to.
        /// </summary>
        public List<ItemInfo> items
        {
            set
            {
                this._items = value;
            }
            get
            {
                return this._items;
            }
        }

        public int coolDowningCellGridId
        {
            set
            {
                this._coolDowningCellGridId = value;
            }
            get
            {
                return this._coolDowningCellGridId;
            }
        }

        public int coolDowningCellGridTime
        {
            set
            {
                this._coolDowningCellGridTime = value;
            }
            get
            {
                return this._coolDowningCellGridTime;
            }
        }

        public int money
        {
            set
            {
                this._money = value;
            }
            get
            {
                return this._money;
            }
        }

        public int gold
        {
            set
            {
                this._gold = value;
            }
            get
            {
                return this._gold;
            }
        }

        public int bindgold
        {
            set
            {
                this._bindgold = value;
            }
            get
            {
                return this._bindgold;
            }
        }

        public int spirit
        {
            set
            {
                this._spirit = value;
            }
            get
            {
                return this._spirit;
            }
        }

        public byte nonage
        {
            set
            {
                this._nonage = value;
            }
            get
            {
                return this._nonage;
            }
        }

        public int horseid
        {
            set
            {
                this._horseid = value;
            }
            get
            {
                return this._horseid;
            }
        }

        public int maintaskId
        {
            set
            {
                this._maintaskId = value;
            }
            get
            {
                return this._maintaskId;
            }
        }

        public int vipid
        {
            set
            {
                this._vipid = value;
            }
            get
            {
                return this._vipid;
            }
        }

        /// <summary>
        /// Holds the bare int list that is sent after vipid. A null value here breaks writing at
        /// its Count call.
        /// </summary>
        public List<int> attibute_one
        {
            set
            {
                this._attibute_one = value;
            }
            get
            {
                return this._attibute_one;
            }
        }

        public long teamId
        {
            set
            {
                this._teamId = value;
            }
            get
            {
                return this._teamId;
            }
        }

        public long guildId
        {
            set
            {
                this._guildId = value;
            }
            get
            {
                return this._guildId;
            }
        }

        public string guildName
        {
            set
            {
                this._guildName = value;
            }
            get
            {
                return this._guildName;
            }
        }

        public int pkValue
        {
            set
            {
                this._pkValue = value;
            }
            get
            {
                return this._pkValue;
            }
        }

        /// <summary>
        /// The enemy id list, sent right after pkValue as a short count followed by that many
        /// longs.
        /// </summary>
        public List<long> enemys
        {
            set
            {
                this._enemys = value;
            }
            get
            {
                return this._enemys;
            }
        }

        public int toptitleid
        {
            set
            {
                this._toptitleid = value;
            }
            get
            {
                return this._toptitleid;
            }
        }

        public int usedtitleid
        {
            set
            {
                this._usedtitleid = value;
            }
            get
            {
                return this._usedtitleid;
            }
        }

        /// <summary>
        /// Replacing this list changes what writing sends after usedtitleid. The elements must be
        /// TitleInfo beans.
        /// </summary>
        public List<TitleInfo> titleidlist
        {
            set
            {
                this._titleidlist = value;
            }
            get
            {
                return this._titleidlist;
            }
        }

        /// <summary>
        /// A list of bare ints sent after the title list. Like the other list properties it must
        /// not be null when writing runs.
        /// </summary>
        public List<int> suitEffectIds
        {
            set
            {
                this._suitEffectIds = value;
            }
            get
            {
                return this._suitEffectIds;
            }
        }

        public int clientConfig
        {
            set
            {
                this._clientConfig = value;
            }
            get
            {
                return this._clientConfig;
            }
        }

        public int magicQuelity
        {
            set
            {
                this._magicQuelity = value;
            }
            get
            {
                return this._magicQuelity;
            }
        }

        public int magicStar
        {
            set
            {
                this._magicStar = value;
            }
            get
            {
                return this._magicStar;
            }
        }

        public byte isInBlackRoom
        {
            set
            {
                this._isInBlackRoom = value;
            }
            get
            {
                return this._isInBlackRoom;
            }
        }

        public byte jobLevel
        {
            set
            {
                this._jobLevel = value;
            }
            get
            {
                return this._jobLevel;
            }
        }

        public byte guildGroup
        {
            set
            {
                this._guildGroup = value;
            }
            get
            {
                return this._guildGroup;
            }
        }

        public int lastTitle
        {
            set
            {
                this._lastTitle = value;
            }
            get
            {
                return this._lastTitle;
            }
        }

        public long innatePoint
        {
            set
            {
                this._innatePoint = value;
            }
            get
            {
                return this._innatePoint;
            }
        }

        public byte isRecharge
        {
            set
            {
                this._isRecharge = value;
            }
            get
            {
                return this._isRecharge;
            }
        }

        public int newTitleId
        {
            set
            {
                this._newTitleId = value;
            }
            get
            {
                return this._newTitleId;
            }
        }

        public int armorFashion
        {
            set
            {
                this._armorFashion = value;
            }
            get
            {
                return this._armorFashion;
            }
        }

        public int weaponFashion
        {
            set
            {
                this._weaponFashion = value;
            }
            get
            {
                return this._weaponFashion;
            }
        }

        public int weaponOtherFashion
        {
            set
            {
                this._weaponOtherFashion = value;
            }
            get
            {
                return this._weaponOtherFashion;
            }
        }

        public bool showFashion
        {
            set
            {
                this._showFashion = value;
            }
            get
            {
                return this._showFashion;
            }
        }

        public string serverName
        {
            set
            {
                this._serverName = value;
            }
            get
            {
                return this._serverName;
            }
        }

        public long mineInvadePoint
        {
            set
            {
                this._mineInvadePoint = value;
            }
            get
            {
                return this._mineInvadePoint;
            }
        }

        public long mineDefendPoint
        {
            set
            {
                this._mineDefendPoint = value;
            }
            get
            {
                return this._mineDefendPoint;
            }
        }

        public int dragonId
        {
            set
            {
                this._dragonId = value;
            }
            get
            {
                return this._dragonId;
            }
        }


        /// <summary>
        /// Serializes every property in one fixed order and then returns true. The order, the width
        /// of each call and the count-then-elements shape of each list make up the layout that
        /// reading expects. For example, with two equips, the equip section becomes a short 2
        /// followed by two EquipInfo beans.
        /// </summary>
        override protected bool writing()
        {

            // The two ids lead the layout, followed by the name string, then job and gm as ints.
            this.writeLong(userId);
            this.writeLong(personId);
            this.writeString(name);
            this.writeInt(job);
            this.writeInt(gm);
            this.writeLong(createTime);
            this.writeInt(level);
            this.writeInt(mapId);
            // x and y use writeShort rather than writeInt, matching the readShort calls in
            // reading.
            this.writeShort(x);
            this.writeShort(y);
            this.writeInt(state);
            this.writeInt(pkState);
            this.writeLong(exp);
            this.writeInt(dir);
            this.writeInt(shield);
            this.writeInt(maxShield);
            // The count is sent first so the reader knows how many beans follow. With 3 attributes
            // this writes a short 3 and then the loop writes exactly 3 beans.
            this.writeShort(attributes.Count);
            for (int i = 0; i < this.attributes.Count; i++)
            {
                // writeBean hands each element to the bean serialization, so element layout lives
                // in PlayerAttributeItem and not here.
                this.writeBean(this.attributes[i]);
            }
            this.writeShort(equips.Count);
            for (int i = 0; i < this.equips.Count; i++)
            {
                this.writeBean(this.equips[i]);
            }
            // These two capacities come after the equips section and before the items count.
            this.writeShort(cellnum);
            this.writeShort(storecellnum);
            // The items section has the same shape. An empty list writes just a short 0 and no
            // beans.
            this.writeShort(items.Count);
            for (int i = 0; i < this.items.Count; i++)
            {
                this.writeBean(this.items[i]);
            }
            // The id uses the short-sized call and the time that follows uses the int-sized call,
            // so the reading side must use the same pair.
            this.writeShort(coolDowningCellGridId);
            this.writeInt(coolDowningCellGridTime);
            this.writeInt(money);
            this.writeInt(gold);
            this.writeInt(bindgold);
            this.writeInt(spirit);
            // One byte for nonage and then horseid as a short. These are the two narrow widths
            // among the int-sized currency and task fields.
            this.writeByte(nonage);
            this.writeShort(horseid);
            this.writeInt(maintaskId);
            this.writeInt(vipid);
            // Each entry of this list is written as a bare int rather than a bean. The count still
            // comes first.
            this.writeShort(attibute_one.Count);
            for (int i = 0; i < this.attibute_one.Count; i++)
            {
                this.writeInt(attibute_one[i]);
            }
            this.writeLong(teamId);
            this.writeLong(guildId);
            this.writeString(guildName);
            this.writeInt(pkValue);
            // The enemy list follows the same pattern with longs. Two enemies produce a short 2
            // and then two longs.
            this.writeShort(enemys.Count);
            for (int i = 0; i < this.enemys.Count; i++)
            {
                this.writeLong(enemys[i]);
            }
            this.writeInt(toptitleid);
            this.writeInt(usedtitleid);
            // The title list is a bean list again, placed between usedtitleid and the suit effect
            // ints.
            this.writeShort(titleidlist.Count);
            for (int i = 0; i < this.titleidlist.Count; i++)
            {
                this.writeBean(this.titleidlist[i]);
            }
            // The last list in the layout. Everything after it is a fixed run of scalars and
            // strings.
            this.writeShort(suitEffectIds.Count);
            for (int i = 0; i < this.suitEffectIds.Count; i++)
            {
                this.writeInt(suitEffectIds[i]);
            }
            this.writeInt(clientConfig);
            this.writeInt(magicQuelity);
            this.writeInt(magicStar);
            // Three consecutive single bytes, matching the three readByte calls in the same
            // position in reading.
            this.writeByte(isInBlackRoom);
            this.writeByte(jobLevel);
            this.writeByte(guildGroup);
            this.writeInt(lastTitle);
            this.writeLong(innatePoint);
            this.writeByte(isRecharge);
            this.writeInt(newTitleId);
            this.writeInt(armorFashion);
            this.writeInt(weaponFashion);
            this.writeInt(weaponOtherFashion);
            // The bool flag sits between the fashion ints and the server name string.
            this.writeBool(showFashion);
            this.writeString(serverName);
            this.writeLong(mineInvadePoint);
            this.writeLong(mineDefendPoint);
            // The final field, so both methods must end here in step.
            this.writeInt(dragonId);


            // Returns true on every path, since nothing above branches or checks a result.
            return true;
        }


        /// <summary>
        /// Returns the fixed identifier of this message type. It is the same value for every
        /// instance whatever its field values are.
        /// </summary>
        override public int getId()
        {
            return 103107;
        }



        /// <summary>
        /// Returns null for every instance. This method is declared here and not as an override.
        /// </summary>
        public string getQueue()
        {
            return null;
        }


        /// <summary>
        /// Like getQueue, returns null for every instance.
        /// </summary>
        public string getServer()
        {
            return null;
        }

        /// <summary>
        /// Rebuilds the message by reading values in exactly the order writing emits them. Each
        /// list is filled by appending to the current list rather than replacing it, so on a fresh
        /// instance the lists end up holding only what was read. The method returns true without
        /// checking any read results.
        /// </summary>
        override protected bool reading()
        {
            // The ids, name, job, gm, creation time, level and map id are read first, mirroring
            // the first calls in writing.
            userId = this.readLong();
            personId = this.readLong();
            name = this.readString();
            job = this.readInt();
            gm = this.readInt();
            createTime = this.readLong();
            level = this.readInt();
            mapId = this.readInt();
            // readShort matches the writeShort used for x and y. The result widens into the int
            // properties.
            x = this.readShort();
            y = this.readShort();
            state = this.readInt();
            pkState = this.readInt();
            exp = this.readLong();
            dir = this.readInt();
            shield = this.readInt();
            maxShield = this.readInt();
            // The short count read here sets how many beans the loop pulls. A count of 0 skips the
            // loop and leaves attributes as it was.
            int count = this.readShort();
            for (int i = 0; i < count; i++)
            {
                // readBean<PlayerAttributeItem> must match the bean type written at this position,
                // or every field after it is misread.
                attributes.Add(this.readBean<PlayerAttributeItem>());

            }
            int count1 = this.readShort();
            for (int i = 0; i < count1; i++)
            {
                equips.Add(this.readBean<EquipInfo>());

            }
            // Read as shorts to mirror the writes of cellnum and storecellnum.
            cellnum = this.readShort();
            storecellnum = this.readShort();
            int count2 = this.readShort();
            for (int i = 0; i < count2; i++)
            {
                // Items are appended in wire order, so list indices match the sender's order.
                items.Add(this.readBean<ItemInfo>());

            }
            // The id is read as a short and the time as an int, the same pairing used in writing.
            coolDowningCellGridId = this.readShort();
            coolDowningCellGridTime = this.readInt();
            money = this.readInt();
            gold = this.readInt();
            bindgold = this.readInt();
            spirit = this.readInt();
            // A single byte, then horseid as a short, keeping the narrow widths aligned with
            // writing.
            nonage = this.readByte();
            horseid = this.readShort();
            maintaskId = this.readInt();
            vipid = this.readInt();
            int count3 = this.readShort();
            for (int i = 0; i < count3; i++)
            {
                // Bare ints appended one per count entry. Reading a bean here instead would shift
                // every later field.
                attibute_one.Add(this.readInt());

            }
            teamId = this.readLong();
            guildId = this.readLong();
            guildName = this.readString();
            pkValue = this.readInt();
            int count4 = this.readShort();
            for (int i = 0; i < count4; i++)
            {
                // Each enemy id is read as a long, matching writeLong.
                enemys.Add(this.readLong());

            }
            toptitleid = this.readInt();
            usedtitleid = this.readInt();
            int count5 = this.readShort();
            for (int i = 0; i < count5; i++)
            {
                // The TitleInfo beans come back in the order they were sent.
                titleidlist.Add(this.readBean<TitleInfo>());

            }
            int count6 = this.readShort();
            for (int i = 0; i < count6; i++)
            {
                // The final list. After it come only the fixed scalars and strings.
                suitEffectIds.Add(this.readInt());

            }
            clientConfig = this.readInt();
            magicQuelity = this.readInt();
            magicStar = this.readInt();
            // Three single bytes in the same order as writing: black room flag, job level, guild
            // group.
            isInBlackRoom = this.readByte();
            jobLevel = this.readByte();
            guildGroup = this.readByte();
            lastTitle = this.readInt();
            innatePoint = this.readLong();
            isRecharge = this.readByte();
            newTitleId = this.readInt();
            armorFashion = this.readInt();
            weaponFashion = this.readInt();
            weaponOtherFashion = this.readInt();
            // readBool pairs with writeBool, and the server name string follows it.
            showFashion = this.readBool();
            serverName = this.readString();
            mineInvadePoint = this.readLong();
            mineDefendPoint = this.readLong();
            // The last read. A field added later must be read after this one, to match writing.
            dragonId = this.readInt();


            // Always reports success. Running out of data is left entirely to the inherited read
            // calls.
            return true;
        }


    }
}
