/*
 * Wraps a BossDeathLog bean and a long killerId. Writing passes the bean to writeBean and then
 * writes the long, and reading rebuilds the bean with readBean before reading the long.
 */
namespace MU.Data.Net {
    public class ResBossDeathMessage : Message {
        private BossDeathLog _log;
        private long _killerId;

        public ResBossDeathMessage() {}

        public BossDeathLog log {
            get { return this._log; }
            set { this._log = value; }
        }

        public long killerId {
            get { return this._killerId; }
            set { this._killerId = value; }
        }

        /// <summary>
        /// The nested bean comes first, so the reader must finish all of the bean's fields before
        /// it reaches the long; swapping these two calls would misalign everything after.
        /// </summary>
        protected override bool writing() {
            this.writeBean(this.log);
            this.writeLong(this.killerId);
            return true;
        }

        public override int getId() {
            return 144214;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading() {
            this.log = this.readBean<BossDeathLog>();
            this.killerId = this.readLong();
            return true;
        }
    }
}
