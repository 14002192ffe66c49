/*
 * Serializes one hidden weapon skill entry as an index byte followed by the skill and level ints.
 * OthersHiddenWeaponInfo writes and reads these as the items of its skills list.
 */
using MU.Data;
namespace MU.Data.Net{
    public class HiddenWeaponSkillInfo:Bean{
        //hide index
        private byte _index;

        public byte index{
            get{
                return _index;
            }
            set {
                _index = value;
            }
        }
        //hide skill
        private int _skill;

        public int skill{
            get{
                return _skill;
            }
            set {
                _skill = value;
            }
        }
        //hide level
        private int _level;

        public int level{
            get{
                return _level;
            }
            set {
                _level = value;
            }
        }

        protected override bool writing(){
            writeByte(index);
            writeInt(skill);
            writeInt(level);
            return true;
        }
        
        protected override bool reading(){
            // The fields carry no tags, so reading must follow the order of writing exactly.
            // Swapping the skill and level reads would exchange their values without raising any
            // error.
            index=readByte();
            skill=readInt();
            level=readInt();
            
            return true;
        }
    }
}
