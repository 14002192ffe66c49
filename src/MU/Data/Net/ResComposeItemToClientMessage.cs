/*
 * Carries a single result byte as the entire payload of message 103894. The value is therefore
 * limited to 0 to 255, and the class attaches no meaning to it.
 */
namespace MU.Data.Net {
    public class ResComposeItemToClientMessage : Message {
        private byte _result;
        public ResComposeItemToClientMessage() {
        }
        public byte result {
            get {
                return _result;
            }
            set {
                _result = value;
            }
        }
        protected override bool writing() {
            writeByte(result);
            return true;
        }
        public override int getId() {
            return 103894;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            result = readByte();
            return true;
        }
    }
}
