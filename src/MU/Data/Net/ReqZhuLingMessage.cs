/*
 * Carries one int type under message id 130219, written in writing and read back in reading.
 * ReqOpenZhuLingMessage shares this layout under a different id.
 */
namespace MU.Data.Net {
    public class ReqZhuLingMessage : Message {
        private int _type;
        public ReqZhuLingMessage() {
        }
        public int type {
            get {
                return _type;
            }
            set {
                _type = value;
            }
        }
        protected override bool writing() {
            writeInt(type);
            return true;
        }
        public override int getId() {
            return 130219;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            type = readInt();
            return true;
        }
    }
}
