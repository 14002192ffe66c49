/*
 * Carries two equipment ids as network message 600202: writing serializes oldEquipId and then
 * newEequipId as longs, and reading restores them in that same order.
 */
namespace MU.Data.Net {
    public class ReqExchangeRefineAttr : Message {
        
        private long _oldEquipId;
        
        private long _newEequipId;
        
        public ReqExchangeRefineAttr() {
        }
        
        public long oldEquipId {
            get {
                return this._oldEquipId;
            }
            set {
                this._oldEquipId = value;
            }
        }
        
        public long newEequipId {
            get {
                return this._newEequipId;
            }
            set {
                this._newEequipId = value;
            }
        }
        
        protected override bool writing() {
            this.writeLong(this.oldEquipId);
            this.writeLong(this.newEequipId);
            return true;
        }
        
        public override int getId() {
            return 600202;
        }
        
        public string getQueue() {
            return null;
        }
        
        public string getServer() {
            return null;
        }
        
        /// <summary>
        /// Both fields are longs, so swapping these two readLong calls would raise no error but
        /// would silently exchange the old and new ids; the order must match writing.
        /// </summary>
        protected override bool reading() {
            this.oldEquipId = this.readLong();
            this.newEequipId = this.readLong();
            return true;
        }
    }
}
