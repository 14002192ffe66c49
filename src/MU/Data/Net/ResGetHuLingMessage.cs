/*
 * Wraps one EquipHuLingInfo bean under message id 130116. Writing hands it to writeBean, and
 * reading stores whatever readBean<EquipHuLingInfo> returns. None of the nested fields are handled
 * in this class.
 */
namespace MU.Data.Net {
    public class ResGetHuLingMessage : Message {
        private EquipHuLingInfo _equipHuLingInfo;
        public ResGetHuLingMessage() {
        }
        public EquipHuLingInfo equipHuLingInfo {
            get {
                return _equipHuLingInfo;
            }
            set {
                _equipHuLingInfo = value;
            }
        }
        protected override bool writing() {
            writeBean(equipHuLingInfo);
            return true;
        }
        public override int getId() {
            return 130116;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            equipHuLingInfo = this.readBean<EquipHuLingInfo>();
            return true;
        }
    }
}
