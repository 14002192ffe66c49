/*
 * Holds two EquipInfo beans under message id 130105, revertEquipInfo then inheritEquipInfo.
 */
namespace MU.Data.Net {
    public class ResInheritItemToClientMessage : Message {
        private EquipInfo _revertEquipInfo;
        private EquipInfo _inheritEquipInfo;
        public ResInheritItemToClientMessage() {
        }
        public EquipInfo revertEquipInfo {
            get {
                return _revertEquipInfo;
            }
            set {
                _revertEquipInfo = value;
            }
        }
        public EquipInfo inheritEquipInfo {
            get {
                return _inheritEquipInfo;
            }
            set {
                _inheritEquipInfo = value;
            }
        }
        /// <summary>
        /// Both beans are the same type, so writing or reading them in a different order would
        /// still parse but swap the two. The order mirrors the revert-then-inherit id order in
        /// ReqEquipInheritToServerMessage.
        /// </summary>
        protected override bool writing() {
            writeBean(revertEquipInfo);
            writeBean(inheritEquipInfo);
            return true;
        }
        public override int getId() {
            return 130105;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            revertEquipInfo = this.readBean<EquipInfo>();
            inheritEquipInfo = this.readBean<EquipInfo>();
            return true;
        }
    }
}
