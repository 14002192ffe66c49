/*
 * Carries the int missionId as the only payload of message 130119, written in writing and assigned
 * in reading, with no count, tag or other field on the stream.
 */
namespace MU.Data.Net {
    public class ResNeedMissionMessage : Message {
        private int _missionId;
        public ResNeedMissionMessage() {
        }
        public int missionId {
            get {
                return _missionId;
            }
            set {
                _missionId = value;
            }
        }
        protected override bool writing() {
            writeInt(missionId);
            return true;
        }
        public override int getId() {
            return 130119;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            missionId = readInt();
            return true;
        }
    }
}
