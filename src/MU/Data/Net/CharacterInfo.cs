/*
 * Holds one character's summary and turns it into bytes and back through the Bean base class's
 * write and read helpers. writing emits the scalar fields, then a short count followed by each
 * EquipInfo entry as a nested bean, then the three fashion ints and the display flag. reading
 * consumes the same fields in the same order. Nothing in the stream marks where one field ends and
 * the next begins, so both methods must keep the exact order and widths. A field added or moved in
 * only one of them shifts every later value.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    ///<summary>
    ///角色信息结构
    ///
    ///@version generate
    ///</summary>
    public class CharacterInfo : Bean
    {
        ///<summary>
        ///id
        ///</summary>
        private long _playerId;
        ///<summary>
        ///姓名
        ///</summary>
        private string _name;
        ///<summary>
        ///等级
        ///</summary>
        private int _level;
        ///<summary>
        ///性别
        ///</summary>
        private byte _sex;
        ///<summary>
        ///上线时间
        ///</summary>
        private int _loginTime;
        ///<summary>
        ///职业
        ///</summary>
        private int _job;
        ///<summary>
        ///已穿装备
        ///</summary>
        private List<EquipInfo> _equips = new List<EquipInfo>();
        ///<summary>
        ///穿戴的防具时装
        ///</summary>
        private int _armorFashion;
        ///<summary>
        ///武器 -双手/主手 时装
        ///</summary>
        private int _weaponFashion;
        ///<summary>
        ///武器 -副手 时装
        ///</summary>
        private int _weaponOtherFashion;
        ///<summary>
        ///是否显示时装
        ///</summary>
        private bool _showFashion;

        public long playerId
        {
            get
            {
                return this._playerId;
            }
            set
            {
                this._playerId = value;
            }
        }

        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public int level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }

        public byte sex
        {
            get
            {
                return this._sex;
            }
            set
            {
                this._sex = value;
            }
        }

        public int loginTime
        {
            get
            {
                return this._loginTime;
            }
            set
            {
                this._loginTime = value;
            }
        }

        public int job
        {
            get
            {
                return this._job;
            }
            set
            {
                this._job = value;
            }
        }

        /// <summary>
        /// Must stay non-null: writing reads its Count and reading calls Add on it. It starts as an
        /// empty list, so a fresh instance with no equipment writes a count of 0.
        /// </summary>
        public List<EquipInfo> equips
        {
            get
            {
                return this._equips;
            }
            set
            {
                this._equips = value;
            }
        }

        public int armorFashion
        {
            get
            {
                return this._armorFashion;
            }
            set
            {
                this._armorFashion = value;
            }
        }

        public int weaponFashion
        {
            get
            {
                return this._weaponFashion;
            }
            set
            {
                this._weaponFashion = value;
            }
        }

        public int weaponOtherFashion
        {
            get
            {
                return this._weaponOtherFashion;
            }
            set
            {
                this._weaponOtherFashion = value;
            }
        }

        public bool showFashion
        {
            get
            {
                return this._showFashion;
            }
            set
            {
                this._showFashion = value;
            }
        }

        protected override bool writing()
        {

            writeLong(playerId);
            writeString(name);
            writeInt(level);
            writeByte(sex);
            writeInt(loginTime);
            writeInt(job);
            // The element count goes out as a short before the entries, and the reader uses it to
            // know how many beans follow. For two equipped items the stream holds 2, then both
            // EquipInfo payloads back to back.
            writeShort(equips.Count);
            for (int i = 0; i < equips.Count; i++){
                writeBean(equips[i]);
            }

            writeInt(armorFashion);
            writeInt(weaponFashion);
            writeInt(weaponOtherFashion);
            writeBool(showFashion);

            return true;
        }

        protected override bool reading()
        {

            playerId = readLong();
            name = readString();
            level = readInt();
            sex = readByte();
            loginTime = readInt();
            job = readInt();

            {
                // Reads the short count, then exactly that many EquipInfo beans. Each one is
                // appended to equips, so decoding into a fresh instance leaves only the items from
                // the stream. A count of 0 adds nothing and moves straight on to the fashion ints.
                short length = readShort();
                for (short i = 0; i < length; i++){
                    equips.Add(readBean<EquipInfo>());
                }
            }

            // These ints come after the equipment block, so they are read correctly only once
            // every EquipInfo bean has consumed exactly its own bytes.
            armorFashion = readInt();
            weaponFashion = readInt();
            weaponOtherFashion = readInt();
            showFashion = readBool();

            return true;
        }
    }
}
