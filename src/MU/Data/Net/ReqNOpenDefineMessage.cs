/*
 * Carries one int, define, as the whole payload of message 130213. There is no count or tag, so
 * the stream holds just that int, written by writing and restored by reading.
 */
namespace MU.Data.Net {
    public class ReqNOpenDefineMessage : Message {
        private int _define;
        public ReqNOpenDefineMessage() {
        }
        public int define {
            get {
                return _define;
            }
            set {
                _define = value;
            }
        }
        protected override bool writing() {
            writeInt(define);
            return true;
        }
        public override int getId() {
            return 130213;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            define = readInt();
            return true;
        }
    }
}
