/*
 * Sends two equipment ids and an isAgree flag under message id 130204, serialized as long, long,
 * byte on both paths.
 */
namespace MU.Data.Net {
    public class ReqReplaceRefineMessage : Message {
        private long _equipId1;
        private long _equipId2;
        /// <summary>
        /// isAgree is a byte, not a bool, so any value from 0 to 255 goes onto the stream
        /// unchanged.
        /// </summary>
        private byte _isAgree;
        public ReqReplaceRefineMessage() {
        }
        public long equipId1 {
            get {
                return _equipId1;
            }
            set {
                _equipId1 = value;
            }
        }
        public long equipId2 {
            get {
                return _equipId2;
            }
            set {
                _equipId2 = value;
            }
        }
        public byte isAgree {
            get {
                return _isAgree;
            }
            set {
                _isAgree = value;
            }
        }
        /// <summary>
        /// equipId1 and equipId2 are both longs. Swapping them here or in reading would still parse
        /// but would exchange the two ids, and the isAgree byte must stay after both.
        /// </summary>
        protected override bool writing() {
            writeLong(equipId1);
            writeLong(equipId2);
            writeByte(isAgree);
            return true;
        }
        public override int getId() {
            return 130204;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            equipId1 = readLong();
            equipId2 = readLong();
            isAgree = readByte();
            return true;
        }
    }
}
