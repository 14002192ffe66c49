/*
 * Sends an equipment id as a long, followed by useBind as a single byte, under message id 504200.
 */
namespace MU.Data.Net {
    public class ReqLuckyStoneMessage : Message {
        private long _equipId;
        private byte _useBind;
        public ReqLuckyStoneMessage() {
        }
        public long equipId {
            get {
                return _equipId;
            }
            set {
                _equipId = value;
            }
        }
        /// <summary>
        /// useBind is a byte, so it carries a value from 0 to 255. This class applies no narrower
        /// limit and no check before writing it.
        /// </summary>
        public byte useBind {
            get {
                return _useBind;
            }
            set {
                _useBind = value;
            }
        }
        /// <summary>
        /// The order is the long first, then the byte, matching reading below.
        /// </summary>
        protected override bool writing() {
            writeLong(equipId);
            writeByte(useBind);
            return true;
        }
        public override int getId() {
            return 504200;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            equipId = readLong();
            useBind = readByte();
            return true;
        }
    }
}
