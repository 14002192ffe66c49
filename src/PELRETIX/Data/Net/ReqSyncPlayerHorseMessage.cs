/*
 * Carries a player id, horse stage, level and skill level, a horse time, a horse exp and a
 * horseduangu value as message 103322. The wire order is long, three ints, long, int, short, and
 * reading takes the fields back in the same order.
 */
namespace MU.Data.Net {
    public class ReqSyncPlayerHorseMessage : Message {
        private long _playerId;
        private int _horseStage;
        private int _horseLevel;
        private int _horseSkillLevel;
        private long _horseTime;
        private int _horseExp;
        /// <summary>
        /// _horseduangu is an int property, but it travels through writeShort and readShort rather
        /// than the int pair.
        /// </summary>
        private int _horseduangu;

        public ReqSyncPlayerHorseMessage() {
        }

        public long playerId{
            get{
                return _playerId;
            }

            set {
                _playerId=value;
            }
        }

        public int horseStage{
            get{
                return _horseStage;
            }

            set {
                _horseStage=value;
            }
        }

        public int horseLevel{
            get{
                return _horseLevel;
            }

            set {
                _horseLevel=value;
            }
        }

        public int horseSkillLevel{
            get{
                return _horseSkillLevel;
            }

            set {
                _horseSkillLevel=value;
            }
        }

        public long horseTime{
            get{
                return _horseTime;
            }

            set {
                _horseTime=value;
            }
        }

        public int horseExp{
            get{
                return _horseExp;
            }

            set {
                _horseExp=value;
            }
        }

        public int horseduangu{
            get{
                return _horseduangu;
            }

            set {
                _horseduangu=value;
            }
        }

        /// <summary>
        /// horseExp uses writeInt while horseduangu, right after it, uses writeShort. The two int
        /// properties are not interchangeable on the wire, so moving one past the other needs both
        /// methods changed.
        /// </summary>
        protected override bool writing(){
            writeLong(playerId);
            writeInt(horseStage);
            writeInt(horseLevel);
            writeInt(horseSkillLevel);
            writeLong(horseTime);
            writeInt(horseExp);
            writeShort(horseduangu);
            return true;
        }

        public override int getId(){
            return 103322;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading(){
            playerId=readLong();
            horseStage=readInt();
            horseLevel=readInt();
            horseSkillLevel=readInt();
            // horseTime is the one long in the middle of the body, read between horseSkillLevel
            // and horseExp.
            horseTime=readLong();
            horseExp=readInt();
            horseduangu=readShort();
            return true;
        }

    }
}
