/*
 * Carries one int type under message id 130222. ReqZhuLingMessage has the same single-int layout
 * under id 130219, so only getId distinguishes them.
 */
namespace MU.Data.Net {
    public class ReqOpenZhuLingMessage : Message {
        private int _type;
        public ReqOpenZhuLingMessage() {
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
            return 130222;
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
