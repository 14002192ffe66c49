/*
 * Sends a whole EquipInfo bean, followed by an int posite, under message id 106101.
 */
namespace MU.Data.Net {
    public class WearEquipItemMessage : Message {
        private EquipInfo _equip;
        private int _posite;
        public WearEquipItemMessage() {
        }
        public EquipInfo equip {
            get {
                return _equip;
            }
            set {
                _equip = value;
            }
        }
        public int posite {
            get {
                return _posite;
            }
            set {
                _posite = value;
            }
        }
        protected override bool writing() {
            writeBean(equip);
            writeInt(posite);
            return true;
        }
        public override int getId() {
            return 106101;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        /// <summary>
        /// readBean&lt;EquipInfo&gt; has to run before posite is read, because writing puts the
        /// bean first. The bean's own fields are handled by EquipInfo, not here.
        /// </summary>
        protected override bool reading() {
            equip = this.readBean<EquipInfo>();
            posite = readInt();
            return true;
        }
    }
}
