/*
 * Sends an int score and an int leaveTime, then a counted list of BriskInfo beans and a counted
 * list of int rewards, and finally a long openBusiness. Reading takes them back in exactly that
 * sequence, rebuilding each list from its short count.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net {
    public class ResBriskInfoMessage : Message {
        private int _score;
        private int _leaveTime;
        /// <summary>
        /// Declared before the lists but written after them. The wire order is set by writing and
        /// reading, not by the order of the field declarations.
        /// </summary>
        private long _openBusiness;
        private List<BriskInfo> _brisks = new List<BriskInfo>();
        private List<int> _rewards = new List<int>();

        public ResBriskInfoMessage() {}

        public int score {
            get { return this._score; }
            set { this._score = value; }
        }

        public int leaveTime {
            get { return this._leaveTime; }
            set { this._leaveTime = value; }
        }

        public List<BriskInfo> brisks {
            get { return this._brisks; }
            set { this._brisks = value; }
        }

        public List<int> rewards {
            get { return this._rewards; }
            set { this._rewards = value; }
        }

        public long openBusiness {
            get { return this._openBusiness; }
            set { this._openBusiness = value; }
        }

        /// <summary>
        /// For example, score 40, leaveTime 10, one BriskInfo and rewards [1, 3] are written as 40,
        /// 10, short 1, bean, short 2, 1, 3, and then the long openBusiness.
        /// </summary>
        protected override bool writing() {
            this.writeInt(this.score);
            this.writeInt(this.leaveTime);
            this.writeShort(this.brisks.Count);
            for(int i=0; i<this.brisks.Count; i++) {
                this.writeBean(this.brisks[i]);
            }
            this.writeShort(this.rewards.Count);
            for(int i=0; i<this.rewards.Count; i++) {
                this.writeInt(this.rewards[i]);
            }
            this.writeLong(this.openBusiness);
            return true;
        }

        public override int getId() {
            return 732101;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        /// <summary>
        /// openBusiness is read last, after both lists. Both lists are appended to rather than
        /// replaced, so a fresh instance is expected.
        /// </summary>
        protected override bool reading() {
            this.score = this.readInt();
            this.leaveTime = this.readInt();
            for(int length = this.readShort(); length > 0; length--) {
                this.brisks.Add(this.readBean<BriskInfo>());
            }
            for(int length = this.readShort(); length > 0; length--) {
                this.rewards.Add(this.readInt());
            }
            this.openBusiness = this.readLong();
            return true;
        }
    }
}
