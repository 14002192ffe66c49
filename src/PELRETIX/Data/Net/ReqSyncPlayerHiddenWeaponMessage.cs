/*
 * Carries a player id, a hidden weapon stage, level and skill level, and a hidden weapon time as
 * message 103335. The layout is long, three ints, long, and reading restores it in the same order.
 */
namespace MU.Data.Net {
    public class ReqSyncPlayerHiddenWeaponMessage : Message {
        private long _playerId;
        private int _hiddenWeaponStage;
        private int _hiddenWeaponLevel;
        private int _hiddenSkillWeaponLevel;
        private long _hiddenWeaponTime;

        public ReqSyncPlayerHiddenWeaponMessage() {
        }

        public long playerId{
            get{
                return _playerId;
            }

            set {
                _playerId=value;
            }
        }

        public int hiddenWeaponStage{
            get{
                return _hiddenWeaponStage;
            }

            set {
                _hiddenWeaponStage=value;
            }
        }

        public int hiddenWeaponLevel{
            get{
                return _hiddenWeaponLevel;
            }

            set {
                _hiddenWeaponLevel=value;
            }
        }

        public int hiddenSkillWeaponLevel{
            get{
                return _hiddenSkillWeaponLevel;
            }

            set {
                _hiddenSkillWeaponLevel=value;
            }
        }

        public long hiddenWeaponTime{
            get{
                return _hiddenWeaponTime;
            }

            set {
                _hiddenWeaponTime=value;
            }
        }

        /// <summary>
        /// The three ints sit between two longs. Inserting or dropping one here without the same
        /// change in reading would shift where hiddenWeaponTime is read from.
        /// </summary>
        protected override bool writing(){
            writeLong(playerId);
            writeInt(hiddenWeaponStage);
            writeInt(hiddenWeaponLevel);
            writeInt(hiddenSkillWeaponLevel);
            writeLong(hiddenWeaponTime);
            return true;
        }

        public override int getId(){
            return 103335;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        /// <summary>
        /// hiddenWeaponTime is read with readLong to match the long the writer sends last. It is
        /// the only field after the three ints.
        /// </summary>
        protected override bool reading(){
            playerId=readLong();
            hiddenWeaponStage=readInt();
            hiddenWeaponLevel=readInt();
            hiddenSkillWeaponLevel=readInt();
            hiddenWeaponTime=readLong();
            return true;
        }

    }
}
