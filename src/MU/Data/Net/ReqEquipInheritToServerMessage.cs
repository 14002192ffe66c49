/*
 * Sends two equipment ids as longs, revertEquipId then inheritEquipId, under message id 130205.
 */
namespace MU.Data.Net {
    public class ReqEquipInheritToServerMessage : Message {
        private long _revertEquipId;
        private long _inheritEquipId;
        public ReqEquipInheritToServerMessage() {
        }
        public long revertEquipId {
            get {
                return _revertEquipId;
            }
            set {
                _revertEquipId = value;
            }
        }
        public long inheritEquipId {
            get {
                return _inheritEquipId;
            }
            set {
                _inheritEquipId = value;
            }
        }
        /// <summary>
        /// Both values are longs, so reversing the order here or in reading would still parse
        /// without error. It would, however, silently exchange the revert and inherit ids.
        /// </summary>
        protected override bool writing() {
            writeLong(revertEquipId);
            writeLong(inheritEquipId);
            return true;
        }
        public override int getId() {
            return 130205;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            revertEquipId = readLong();
            inheritEquipId = readLong();
            return true;
        }
    }
}
