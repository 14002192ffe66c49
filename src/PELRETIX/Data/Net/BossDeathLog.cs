/*
 * Holds three integers and writes them as three consecutive ints in the order id, time,
 * reviveWait; reading assigns them back in that same order.
 */
namespace MU.Data.Net {
    public class BossDeathLog : Bean {
        private int _id;
        private int _time;
        private int _reviveWait;

        public BossDeathLog() {}

        public int id {
            get { return this._id; }
            set { this._id = value; }
        }

        public int time {
            get { return this._time; }
            set { this._time = value; }
        }

        public int reviveWait {
            get { return this._reviveWait; }
            set { this._reviveWait = value; }
        }

        /// <summary>
        /// The order here must match reading exactly: all three fields are ints, so swapping two
        /// writes would raise no error but would give the receiver each value in the wrong field.
        /// </summary>
        protected override bool writing() {
            this.writeInt(this.id);
            this.writeInt(this.time);
            this.writeInt(this.reviveWait);
            return true;
        }

        protected override bool reading() {
            this.id = this.readInt();
            this.time = this.readInt();
            this.reviveWait = this.readInt();
            return true;
        }
    }
}
