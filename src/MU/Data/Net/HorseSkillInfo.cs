/*
 * Serializes a horse skill as its id and level, two ints in that order. ResHorseSkillMessage sends
 * a list of these, and ResHorseSkillStudyMsg sends a single one.
 */
using MU.Data;
namespace MU.Data.Net{
    public class HorseSkillInfo:Bean{
        //hide id
        private int _id;

        public int id{
            get{
                return _id;
            }
            set {
                _id = value;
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
            writeInt(id);
            writeInt(level);
            return true;
        }
        
        protected override bool reading(){
            // The order mirrors writing: id first, then level.
            id=readInt();
            level=readInt();
            
            return true;
        }
    }
}
