/*
 * Carries two long values followed by three ints, written as long, long, int, int, int. Reading
 * assigns them back in the same sequence. The layout is identical to ResCrystalInfoMessage, and
 * only getId separates the two.
 */
namespace MU.Data.Net {
    public class ResCrossCrystalInfoMessage : Message {
        private long _crystalFefreshTime;
        private long _eliteFefreshTime;
        private int _crystalNum;
        private int _gatherNum;
        private int _eliteNum;

        public ResCrossCrystalInfoMessage() {}

        public long crystalFefreshTime {
            get { return this._crystalFefreshTime; }
            set { this._crystalFefreshTime = value; }
        }

        public long eliteFefreshTime {
            get { return this._eliteFefreshTime; }
            set { this._eliteFefreshTime = value; }
        }

        public int crystalNum {
            get { return this._crystalNum; }
            set { this._crystalNum = value; }
        }

        public int gatherNum {
            get { return this._gatherNum; }
            set { this._gatherNum = value; }
        }

        public int eliteNum {
            get { return this._eliteNum; }
            set { this._eliteNum = value; }
        }

        /// <summary>
        /// The two longs lead and the three ints follow. Because crystalNum, gatherNum and eliteNum
        /// share a type, putting them out of order would not fail but would swap the counts on the
        /// reading side.
        /// </summary>
        protected override bool writing() {
            this.writeLong(this.crystalFefreshTime);
            this.writeLong(this.eliteFefreshTime);
            this.writeInt(this.crystalNum);
            this.writeInt(this.gatherNum);
            this.writeInt(this.eliteNum);
            return true;
        }

        public override int getId() {
            return 144223;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        /// <summary>
        /// Reading must follow writing exactly: the longs first, then crystalNum, gatherNum and
        /// eliteNum. A mismatch in the long and int boundaries would shift every later value.
        /// </summary>
        protected override bool reading() {
            this.crystalFefreshTime = this.readLong();
            this.eliteFefreshTime = this.readLong();
            this.crystalNum = this.readInt();
            this.gatherNum = this.readInt();
            this.eliteNum = this.readInt();
            return true;
        }
    }
}
