/*
 * Carries one BriskInfo bean and an int score, written as bean then int and read back in that
 * order.
 */
namespace MU.Data.Net {
    public class ResBriskInfoOneMessage : Message {
        private BriskInfo _brisk;
        private int _score;

        public ResBriskInfoOneMessage() {}

        public BriskInfo brisk {
            get { return this._brisk; }
            set { this._brisk = value; }
        }

        public int score {
            get { return this._score; }
            set { this._score = value; }
        }

        /// <summary>
        /// Here the bean comes before the score, unlike ResBriskInfoMessage where score leads. Each
        /// class must keep its own order consistent between its two methods.
        /// </summary>
        protected override bool writing() {
            this.writeBean(this.brisk);
            this.writeInt(this.score);
            return true;
        }

        public override int getId() {
            return 732102;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading() {
            this.brisk = this.readBean<BriskInfo>();
            this.score = this.readInt();
            return true;
        }
    }
}
