/*
 * Sends equipId as a long, then attributeType as an int, under message id 130211.
 */
namespace MU.Data.Net {
    public class ReqNRefineUnlockMessage : Message {
        private long _equipId;
        private int _attributeType;
        public ReqNRefineUnlockMessage() {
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
        /// The field order has to match reading below. The layout is identical to
        /// ReqNRefineLockMessage, so only the id returned by getId separates the two.
        /// </summary>
        protected override bool writing() {
            writeLong(equipId);
            writeInt(attributeType);
            return true;
        }
        public override int getId() {
            return 130211;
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
