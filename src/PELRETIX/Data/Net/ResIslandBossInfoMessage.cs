/*
 * Sends a counted list of BossDeathLog beans followed by a counted list of ints. Reading restores
 * both lists in the same order. The layout matches ResBossInfoMessage, and only getId separates
 * them.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net {
    public class ResIslandBossInfoMessage : Message {
        private List<BossDeathLog> _logs = new List<BossDeathLog>();
        private List<int> _attentions = new List<int>();

        public ResIslandBossInfoMessage() {}

        public List<BossDeathLog> logs {
            get { return this._logs; }
            set { this._logs = value; }
        }

        public List<int> attentions {
            get { return this._attentions; }
            set { this._attentions = value; }
        }

        /// <summary>
        /// Each list carries its own short count. With one log and attentions [4, 6], the stream is
        /// 1, bean, 2, 4, 6.
        /// </summary>
        protected override bool writing() {
            this.writeShort(this.logs.Count);
            for(int i=0; i<this.logs.Count; i++) {
                this.writeBean(this.logs[i]);
            }
            this.writeShort(this.attentions.Count);
            for(int i=0; i<this.attentions.Count; i++) {
                this.writeInt(this.attentions[i]);
            }
            return true;
        }

        public override int getId() {
            return 144229;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        /// <summary>
        /// The logs count and elements must be fully read before the attentions count. Both loops
        /// append to the current lists, so a fresh instance is expected.
        /// </summary>
        protected override bool reading() {
            for(int length = this.readShort(); length > 0; length--) {
                this.logs.Add(this.readBean<BossDeathLog>());
            }
            for(int length = this.readShort(); length > 0; length--) {
                this.attentions.Add(this.readInt());
            }
            return true;
        }
    }
}
