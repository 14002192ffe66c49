/*
 * Carries two ints, bossId then time, written and read in that order.
 */
namespace MU.Data.Net {
    public class ResBossSoonReadyMessage : Message {
        private int _bossId;
        private int _time;

        public ResBossSoonReadyMessage() {}

        public int bossId {
            get { return this._bossId; }
            set { this._bossId = value; }
        }

        public int time {
            get { return this._time; }
            set { this._time = value; }
        }

        /// <summary>
        /// Both fields are ints, so their order is held only by writing and reading matching each
        /// other. A swap in one method would silently exchange the id and the time.
        /// </summary>
        protected override bool writing() {
            this.writeInt(this.bossId);
            this.writeInt(this.time);
            return true;
        }

        public override int getId() {
            return 144207;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading() {
            this.bossId = this.readInt();
            this.time = this.readInt();
            return true;
        }
    }
}
