/*
 * Bundles a snapshot of one player's state as message 103327. It holds numeric stats, opaque
 * strings such as equip, gem, skills, horseEquip, horseSkill and pets, a list of
 * PlayerAttributeItem beans, and two realm levels. writing sends every field in a fixed order and
 * reading consumes them in exactly that order, so the two methods form one layout contract. The
 * attribute list is the only repeated part, and a count written ahead of its items frames it.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net {
    public class ReqSyncPlayerAttributeMessage : Message {
        private long _playerId;
        private long _exp;
        private int _zhenqi;
        private int _avatar;
        private int _chapter;
        private int _prestige;
        /// <summary>
        /// _equip, _gem, _skills and the other string fields each hold their data as a single
        /// string; this class does not parse any of them.
        /// </summary>
        private string _equip;
        private string _gem;
        private string _skills;
        /// <summary>
        /// The list starts empty, so writing can read attributes.Count and reading can Add into it
        /// straight away. Assigning null through the setter would make both of those throw.
        /// </summary>
        private List<PlayerAttributeItem> _attributes=new List<PlayerAttributeItem>();
        private int _fightPower;
        private string _horseEquip;
        private string _horseSkill;
        private string _pets;
        private int _kingCityBuffId;
        private int _vipId;
        private int _costGold;
        private string _arrowInfo;
        private string _horseWeaponSkill;
        private string _hiddenWeaponSkill;
        private int _realmLevel;
        private int _realmIntensifyLevel;

        public ReqSyncPlayerAttributeMessage() {
        }

        public long playerId{
            get{
                return _playerId;
            }

            set {
                _playerId=value;
            }
        }

        public long exp{
            get{
                return _exp;
            }

            set {
                _exp=value;
            }
        }

        public int zhenqi{
            get{
                return _zhenqi;
            }

            set {
                _zhenqi=value;
            }
        }

        public int avatar{
            get{
                return _avatar;
            }

            set {
                _avatar=value;
            }
        }

        public int chapter{
            get{
                return _chapter;
            }

            set {
                _chapter=value;
            }
        }

        public int prestige{
            get{
                return _prestige;
            }

            set {
                _prestige=value;
            }
        }

        public string equip{
            get{
                return _equip;
            }

            set {
                _equip=value;
            }
        }

        public string gem{
            get{
                return _gem;
            }

            set {
                _gem=value;
            }
        }

        public string skills{
            get{
                return _skills;
            }

            set {
                _skills=value;
            }
        }

        public List<PlayerAttributeItem> attributes{
            get{
                return _attributes;
            }

            set {
                _attributes=value;
            }
        }

        public int fightPower{
            get{
                return _fightPower;
            }

            set {
                _fightPower=value;
            }
        }

        public string horseEquip{
            get{
                return _horseEquip;
            }

            set {
                _horseEquip=value;
            }
        }

        public string horseSkill{
            get{
                return _horseSkill;
            }

            set {
                _horseSkill=value;
            }
        }

        public string pets{
            get{
                return _pets;
            }

            set {
                _pets=value;
            }
        }

        public int kingCityBuffId{
            get{
                return _kingCityBuffId;
            }

            set {
                _kingCityBuffId=value;
            }
        }

        public int vipId{
            get{
                return _vipId;
            }

            set {
                _vipId=value;
            }
        }

        public int costGold{
            get{
                return _costGold;
            }

            set {
                _costGold=value;
            }
        }

        public string arrowInfo{
            get{
                return _arrowInfo;
            }

            set {
                _arrowInfo=value;
            }
        }

        public string horseWeaponSkill{
            get{
                return _horseWeaponSkill;
            }

            set {
                _horseWeaponSkill=value;
            }
        }

        public string hiddenWeaponSkill{
            get{
                return _hiddenWeaponSkill;
            }

            set {
                _hiddenWeaponSkill=value;
            }
        }

        public int realmLevel{
            get{
                return _realmLevel;
            }

            set {
                _realmLevel=value;
            }
        }

        public int realmIntensifyLevel{
            get{
                return _realmIntensifyLevel;
            }

            set {
                _realmIntensifyLevel=value;
            }
        }

        protected override bool writing(){
            writeLong(playerId);
            writeLong(exp);
            writeInt(zhenqi);
            writeInt(avatar);
            writeInt(chapter);
            writeInt(prestige);
            writeString(equip);
            writeString(gem);
            writeString(skills);
            // The item count goes through writeShort before the items, and reading uses readShort
            // for it. For example, 3 attributes produce the count 3 then three beans, and
            // fightPower follows them.
            writeShort(attributes.Count);
            // Each item is written with writeBean in list order, so the receiver rebuilds the list
            // in the same order.
            for (int i0 = 0; i0 < attributes.Count; i0++) {
                writeBean(attributes[i0]);
            }
            // Everything from fightPower on comes after a variable number of beans. A mismatch in
            // the bean layout would therefore shift all of these fields.
            writeInt(fightPower);
            writeString(horseEquip);
            writeString(horseSkill);
            writeString(pets);
            writeInt(kingCityBuffId);
            writeInt(vipId);
            writeInt(costGold);
            writeString(arrowInfo);
            writeString(horseWeaponSkill);
            writeString(hiddenWeaponSkill);
            writeInt(realmLevel);
            writeInt(realmIntensifyLevel);
            return true;
        }

        public override int getId(){
            return 103327;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        /// <summary>
        /// Mirrors writing field for field. A field added to one method must be added to the other
        /// at the same position.
        /// </summary>
        protected override bool reading(){
            // playerId and exp are the two leading longs. The four ints after them are read in the
            // order zhenqi, avatar, chapter, prestige.
            playerId=readLong();
            exp=readLong();
            zhenqi=readInt();
            avatar=readInt();
            chapter=readInt();
            prestige=readInt();
            equip=readString();
            gem=readString();
            skills=readString();
            // attributesLen tells how many beans follow. A length of zero skips the loop and goes
            // straight to fightPower.
            int attributesLen = readShort();
            for (int i0 = 0; i0 < attributesLen; i0++) {
                // Items are appended to the existing list rather than replacing it. Reading into
                // an instance whose list already holds entries keeps those entries ahead of the
                // new ones.
                attributes.Add(this.readBean<PlayerAttributeItem>());
            }
            fightPower=readInt();
            horseEquip=readString();
            horseSkill=readString();
            pets=readString();
            kingCityBuffId=readInt();
            vipId=readInt();
            costGold=readInt();
            // arrowInfo, horseWeaponSkill and hiddenWeaponSkill are three consecutive strings.
            // Only matching this sequence to writing keeps their order right.
            arrowInfo=readString();
            horseWeaponSkill=readString();
            hiddenWeaponSkill=readString();
            realmLevel=readInt();
            realmIntensifyLevel=readInt();
            return true;
        }

    }
}
