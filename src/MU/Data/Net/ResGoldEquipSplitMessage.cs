/*
 * Carries only an equipId long under message id 130113; writing and reading each move that one
 * value, the same kind of id that ReqGoldEquipSplitMessage sends.
 */
namespace MU.Data.Net {
    public class ResGoldEquipSplitMessage : Message {
        private long _equipId;
        public ResGoldEquipSplitMessage() {
        }
        public long equipId {
            get {
                return _equipId;
            }
            set {
                _equipId = value;
            }
        }
        protected override bool writing() {
            writeLong(equipId);
            return true;
        }
        public override int getId() {
            return 130113;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            equipId = readLong();
            return true;
        }
    }
}
