/*
 * Describes how a character looks: model ids for clothing, weapon, mount, mount weapon, avatar and
 * arrow, a sex byte, a weapon strengthening byte and a list of EquipInfo beans. writing() sends
 * sex and weaponStreng as single bytes and the model ids as ints, then the equips as a short count
 * followed by each bean. reading() takes them back in the same order. The equips list starts
 * empty, and reading() appends to it.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    /// <summary> 角色外观信息</summary>
    public class PlayerAppearanceInfo : Bean
    {
        private byte _sex;
        /// <summary>性别</summary>
        public byte sex { get { return _sex; } set { _sex = value; } }

        private int _clothingmodid;
        /// <summary>衣服模型id</summary>
        public int clothingmodid { get { return _clothingmodid; } set { _clothingmodid = value; } }

        private int _weaponmodid;
        /// <summary>武器模型id</summary>
        public int weaponmodid { get { return _weaponmodid; } set { _weaponmodid = value; } }

        private byte _weaponStreng;
        /// <summary>武器强化等级0-12</summary>
        public byte weaponStreng { get { return _weaponStreng; } set { _weaponStreng = value; } }

        private int _horsemodid;
        /// <summary>坐骑模型id</summary>
        public int horsemodid { get { return _horsemodid; } set { _horsemodid = value; } }

        private int _horseweaponmodid;
        /// <summary>坐骑武器模型ID</summary>
        public int horseweaponmodid { get { return _horseweaponmodid; } set { _horseweaponmodid = value; } }

        private int _avatarid;
        /// <summary>翅膀模型id</summary>
        public int avatarid { get { return _avatarid; } set { _avatarid = value; } }

        private int _arrowid;
        /// <summary>箭矢模型ID</summary>
        public int arrowid { get { return _arrowid; } set { _arrowid = value; } }

        /// <summary>
        /// Starts as an empty list so writing() can take its Count and reading() can Add without
        /// first creating a list.
        /// </summary>
        private List<EquipInfo> _equips = new List<EquipInfo>();
        /// <summary>装分信息</summary>
        public List<EquipInfo> equips { get { return _equips; } set { _equips = value; } }


        public PlayerAppearanceInfo()
        {
        }

        protected override bool writing()
        {
            writeByte(sex);
            writeInt(clothingmodid);
            writeInt(weaponmodid);
            writeByte(weaponStreng);
            writeInt(horsemodid);
            writeInt(horseweaponmodid);
            writeInt(avatarid);
            writeInt(arrowid);
            // The count is written as a short before the beans. For example, an appearance with
            // three equips writes 3 and then three EquipInfo beans.
            writeShort(equips.Count);
            for (int i = 0; i < equips.Count; i++) {
                writeBean(equips[i]);
            }
            return true;
        }

        protected override bool reading()
        {
            sex = readByte();
            clothingmodid = readInt();
            weaponmodid = readInt();
            weaponStreng = readByte();
            horsemodid = readInt();
            horseweaponmodid = readInt();
            avatarid = readInt();
            arrowid = readInt();
            {
                // The short count read here decides how many EquipInfo beans are appended. This is
                // the last field, so nothing is read after the loop.
                int length = readShort();
                for (int i = 0; i < length; i++) {
                    equips.Add(readBean<EquipInfo>());
                }
            }
            return true;
        }
    }
}
