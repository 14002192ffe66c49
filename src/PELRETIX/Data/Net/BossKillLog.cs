/*
 * Pairs a string with an int, writing the string first and the int second; reading takes them back
 * in that order.
 */
namespace MU.Data.Net {
    public class BossKillLog : Bean {
        private string _player;
        private int _time;

        public BossKillLog() {}

        public string player {
            get { return this._player; }
            set { this._player = value; }
        }

        public int time {
            get { return this._time; }
            set { this._time = value; }
        }

        /// <summary>
        /// The reader takes the string before the int, so both methods must keep this sequence or
        /// every later value is misread.
        /// </summary>
        protected override bool writing() {
            this.writeString(this.player);
            this.writeInt(this.time);
            return true;
        }

        protected override bool reading() {
            this.player = this.readString();
            this.time = this.readInt();
            return true;
        }
    }
}
