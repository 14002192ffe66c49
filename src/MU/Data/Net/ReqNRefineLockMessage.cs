/*
 * Sends an equipment id long, then an attributeType int, under message id 130210, in that order on
 * both paths.
 */
namespace MU.Data.Net {
    public class ReqNRefineLockMessage : Message {
        private long _equipId;
        private int _attributeType;
        public ReqNRefineLockMessage() {
        }
        public long equipId {
            get {
                return _equipId;
            }
            set {
                _equipId = value;
            }
        }
        public int attributeType {
            get {
                return _attributeType;
            }
            set {
                _attributeType = value;
            }
        }
        /// <summary>
        /// ReqNRefineUnlockMessage has this exact layout and differs only in its id, 130211. The
        /// value from getId is therefore all that tells the two apart.
        /// </summary>
        protected override bool writing() {
            writeLong(equipId);
            writeInt(attributeType);
            return true;
        }
        public override int getId() {
            return 130210;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            equipId = readLong();
            attributeType = readInt();
            return true;
        }
    }
}
