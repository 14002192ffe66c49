/*
 * Sends a list of BossDeathLog beans and then a list of ints, each as a short count followed by
 * its elements. Reading restores the two lists in the same order, each from its own count.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net {
    public class ResBossInfoMessage : Message {
        private List<BossDeathLog> _logs = new List<BossDeathLog>();
        private List<int> _attentions = new List<int>();

        public ResBossInfoMessage() {}

        public List<BossDeathLog> logs {
            get { return this._logs; }
            set { this._logs = value; }
        }

        public List<int> attentions {
            get { return this._attentions; }
            set { this._attentions = value; }
        }

        /// <summary>
        /// The two lists go out back to back, each with its own count. With two logs and one
        /// attention the stream is 2, bean, bean, 1, int.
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
            return 144209;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        /// <summary>
        /// Each loop reads its own count before its elements, and both append to the current lists,
        /// so a fresh instance is expected. Reading the attentions count before the logs finish
        /// would misread every value after it.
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
