/*
 * Carries one target id as message 103209, written and read as one long.
 */
namespace MU.Data.Net {
    public class ReqSelectMessage : Message {
        private long _targetId;

        public ReqSelectMessage() {
        }

        public long targetId{
            get{
                return _targetId;
            }

            set {
                _targetId=value;
            }
        }

        /// <summary>
        /// The body is a single long. A targetId of zero is written like any other value, with no
        /// check.
        /// </summary>
        protected override bool writing(){
            writeLong(targetId);
            return true;
        }

        public override int getId(){
            return 103209;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading(){
            targetId=readLong();
            return true;
        }

    }
}
