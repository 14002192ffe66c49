/*
 * Defines a message carrying one int, bossId, written and read as a single int.
 */
namespace MU.Data.Net {
    public class ReqBossKillLogMessage : Message {
        private int _bossId;

        public ReqBossKillLogMessage() {}

        public int bossId {
            get { return this._bossId; }
            set { this._bossId = value; }
        }

        protected override bool writing() {
            this.writeInt(this.bossId);
            return true;
        }

        /// <summary>
        /// The id differs from ResBossKillLogMessage's, whose payload also begins with an int
        /// bossId.
        /// </summary>
        public override int getId() {
            return 144211;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading() {
            this.bossId = this.readInt();
            return true;
        }
    }
}
