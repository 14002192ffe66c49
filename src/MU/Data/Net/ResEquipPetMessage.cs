/*
 * Carries a playerId long together with an equipPetId int under message id 103895.
 */
namespace MU.Data.Net {
    public class ResEquipPetMessage : Message {
        private long _playerId;
        private int _equipPetId;
        public ResEquipPetMessage() {
        }
        public long playerId {
            get {
                return _playerId;
            }
            set {
                _playerId = value;
            }
        }
        public int equipPetId {
            get {
                return _equipPetId;
            }
            set {
                _equipPetId = value;
            }
        }
        /// <summary>
        /// The long comes before the int on both paths. Reading them in the other order would take
        /// the wrong data for both fields, because their types differ.
        /// </summary>
        protected override bool writing() {
            writeLong(playerId);
            writeInt(equipPetId);
            return true;
        }
        public override int getId() {
            return 103895;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            playerId = readLong();
            equipPetId = readInt();
            return true;
        }
    }
}
