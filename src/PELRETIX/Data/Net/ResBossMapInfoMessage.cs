/*
 * Sends a list of BossDeathLog beans as a short count followed by each bean. Reading appends that
 * many beans back into logs.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net {
    public class ResBossMapInfoMessage : Message {
        private List<BossDeathLog> _logs = new List<BossDeathLog>();

        public ResBossMapInfoMessage() {}

        public List<BossDeathLog> logs {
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
            return 144212;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        /// <summary>
        /// This layout is the same as the first half of ResBossInfoMessage. Like the others, it
        /// appends to the initial empty list, and a count of zero reads nothing.
        /// </summary>
        protected override bool reading() {
            for(int length = this.readShort(); length > 0; length--) {
                this.logs.Add(this.readBean<BossDeathLog>());
            }
            return true;
        }
    }
}
