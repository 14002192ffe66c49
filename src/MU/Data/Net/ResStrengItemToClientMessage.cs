/*
 * Carries one EquipInfo bean under message id 130101. Writing passes it to writeBean, and reading
 * replaces equipInfo with the bean returned by readBean<EquipInfo>, so no EquipInfo fields are
 * touched here.
 */
namespace MU.Data.Net {
    public class ResStrengItemToClientMessage : Message {
        private EquipInfo _equipInfo;
        public ResStrengItemToClientMessage() {
        }
        public EquipInfo equipInfo {
            get {
                return _equipInfo;
            }
            set {
                _equipInfo = value;
            }
        }
        protected override bool writing() {
            writeBean(equipInfo);
            return true;
        }
        public override int getId() {
            return 130101;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            equipInfo = this.readBean<EquipInfo>();
            return true;
        }
    }
}
