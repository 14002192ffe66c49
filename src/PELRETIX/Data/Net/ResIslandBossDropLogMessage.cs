/*
 * Sends a list of BossDropLog beans as a short count followed by each bean, and reading appends
 * that many beans back. The layout is the same as ResBossDropLogMessage's, and only getId differs.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net {
    public class ResIslandBossDropLogMessage : Message {
        private List<BossDropLog> _logs = new List<BossDropLog>();

        public ResIslandBossDropLogMessage() {}

        public List<BossDropLog> logs {
            get { return this._logs; }
            set { this._logs = value; }
        }

        protected override bool writing() {
            this.writeShort(this.logs.Count);
            for(int i=0; i<this.logs.Count; i++) {
                this.writeBean(this.logs[i]);
            }
            return true;
        }

        public override int getId() {
            return 144227;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        /// <summary>
        /// Each pass appends to logs without clearing it, so reading expects a fresh instance. A
        /// count of zero or less leaves the list unchanged.
        /// </summary>
        protected override bool reading() {
            for(int length = this.readShort(); length > 0; length--) {
                this.logs.Add(this.readBean<BossDropLog>());
            }
            return true;
        }
    }
}
