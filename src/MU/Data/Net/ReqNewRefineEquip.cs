/*
 * Wraps a single equipment id as network message 600201: writing emits it as one long, and reading
 * consumes one long back into equipId.
 */
namespace MU.Data.Net {
    public class ReqNewRefineEquip : Message {
        
        private long _equipId;
        
        public ReqNewRefineEquip() {
        }
        
        public long equipId {
            get {
                return this._equipId;
            }
            set {
                this._equipId = value;
            }
        }
        
        /// <summary>
        /// Always returns true after the single writeLong, so the payload is exactly one long.
        /// </summary>
        protected override bool writing() {
            this.writeLong(this.equipId);
            return true;
        }
        
        public override int getId() {
            return 600201;
        }
        
        public string getQueue() {
            return null;
        }
        
        public string getServer() {
            return null;
        }
        
        protected override bool reading() {
            this.equipId = this.readLong();
            return true;
        }
    }
}
