/*
 * Carries a player id, a horse weapon stage, level and skill level, and a horse weapon time as
 * message 103334. It is laid out as long, three ints, long, the same shape as the hidden weapon
 * sync.
 */
namespace MU.Data.Net {
    public class ReqSyncPlayerHorseWeaponMessage : Message {
        private long _playerId;
        private int _horseWeaponStage;
        private int _horseWeaponLevel;
        private int _horseSkillWeaponLevel;
        private long _horseWeaponTime;

        public ReqSyncPlayerHorseWeaponMessage() {
        }

        public long playerId{
            get{
                return _playerId;
            }

            set {
                _playerId=value;
            }
        }

        public int horseWeaponStage{
            get{
                return _horseWeaponStage;
            }

            set {
                _horseWeaponStage=value;
            }
        }

        public int horseWeaponLevel{
            get{
                return _horseWeaponLevel;
            }

            set {
                _horseWeaponLevel=value;
            }
        }

        public int horseSkillWeaponLevel{
            get{
                return _horseSkillWeaponLevel;
            }

            set {
                _horseSkillWeaponLevel=value;
            }
        }

        public long horseWeaponTime{
            get{
                return _horseWeaponTime;
            }

            set {
                _horseWeaponTime=value;
            }
        }

        /// <summary>
        /// The three int fields share one type, so horseWeaponStage, horseWeaponLevel and
        /// horseSkillWeaponLevel depend purely on this order matching reading.
        /// </summary>
        protected override bool writing(){
            writeLong(playerId);
            writeInt(horseWeaponStage);
            writeInt(horseWeaponLevel);
            writeInt(horseSkillWeaponLevel);
            writeLong(horseWeaponTime);
            return true;
        }

        public override int getId(){
            return 103334;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        /// <summary>
        /// Reading stops after horseWeaponTime, since nothing follows the closing long. The method
        /// returns true without checking any value.
        /// </summary>
        protected override bool reading(){
            playerId=readLong();
            horseWeaponStage=readInt();
            horseWeaponLevel=readInt();
            horseSkillWeaponLevel=readInt();
            horseWeaponTime=readLong();
            return true;
        }

    }
}
