/*
 * Carries one target id as message 103215, sent as a single long.
 */
namespace MU.Data.Net {
    public class ReqReportPlayerSpeedMessage : Message {
        private long _targetId;

        public ReqReportPlayerSpeedMessage() {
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
        /// targetId is the whole body, so writing and reading each handle exactly one long.
        /// </summary>
        protected override bool writing(){
            writeLong(targetId);
            return true;
        }

        public override int getId(){
            return 103215;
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
