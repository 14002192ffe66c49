/*
 * Sends maxMissionId as an int, followed by an EquipZhuLingInfo bean, under message id 130114.
 * That bean in turn holds a currentGoal and a count-prefixed list of ZhuLingTypeInfo.
 */
namespace MU.Data.Net {
    public class ResGetZhuLingMessage : Message {
        private int _maxMissionId;
        private EquipZhuLingInfo _equipZhuLingInfo;
        public ResGetZhuLingMessage() {
        }
        public int maxMissionId {
            get {
                return _maxMissionId;
            }
            set {
                _maxMissionId = value;
            }
        }
        public EquipZhuLingInfo equipZhuLingInfo {
            get {
                return _equipZhuLingInfo;
            }
            set {
                _equipZhuLingInfo = value;
            }
        }
        protected override bool writing() {
            writeInt(maxMissionId);
            writeBean(equipZhuLingInfo);
            return true;
        }
        public override int getId() {
            return 130114;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        /// <summary>
        /// maxMissionId has to be read before the nested bean because writing puts it first. The
        /// bean then consumes its own currentGoal and list.
        /// </summary>
        protected override bool reading() {
            maxMissionId = readInt();
            equipZhuLingInfo = this.readBean<EquipZhuLingInfo>();
            return true;
        }
    }
}
