/*
 * Sends an int bossId followed by a list of BossKillLog beans, written as a short count plus each
 * bean. Reading restores the id and then appends that many beans.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net {
    public class ResBossKillLogMessage : Message {
        private int _bossId;
        private List<BossKillLog> _logs = new List<BossKillLog>();

        public ResBossKillLogMessage() {}

        public int bossId {
            get { return this._bossId; }
            set { this._bossId = value; }
        }

        public List<BossKillLog> logs {
            get { return this._logs; }
            set { this._logs = value; }
        }

        /// <summary>
        /// bossId is written before the list, so the reader has the id before any BossKillLog. With
        /// no logs, the payload is just the int and a zero count.
        /// </summary>
        protected override bool writing() {
            this.writeInt(this.bossId);
            this.writeShort(this.logs.Count);
            for(int i=0; i<this.logs.Count; i++) {
                this.writeBean(this.logs[i]);
            }
            return true;
        }

        public override int getId() {
            return 144204;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        /// <summary>
        /// The loop appends to logs without clearing it, so it relies on the empty list from the
        /// field initializer.
        /// </summary>
        protected override bool reading() {
            this.bossId = this.readInt();
            for(int length = this.readShort(); length > 0; length--) {
                this.logs.Add(this.readBean<BossKillLog>());
            }
            return true;
        }
    }
}
