/*
 * Sends a list of BossFatigueInfo beans as a short count followed by each bean. Each bean carries
 * its own counted list inside it. Reading appends that many beans back into bossFatigues.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net {
    public class ResFatigueInfoMessage : Message {
        private List<BossFatigueInfo> _bossFatigues = new List<BossFatigueInfo>();

        public ResFatigueInfoMessage() {}

        public List<BossFatigueInfo> bossFatigues {
            get { return this._bossFatigues; }
            set { this._bossFatigues = value; }
        }

        protected override bool writing() {
            this.writeShort(this.bossFatigues.Count);
            for(int i=0; i<this.bossFatigues.Count; i++) {
                this.writeBean(this.bossFatigues[i]);
            }
            return true;
        }

        public override int getId() {
            return 144218;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        /// <summary>
        /// Appends to the existing list, so it relies on the empty list from the field initializer.
        /// A count of zero or less reads nothing.
        /// </summary>
        protected override bool reading() {
            for(int length = this.readShort(); length > 0; length--) {
                this.bossFatigues.Add(this.readBean<BossFatigueInfo>());
            }
            return true;
        }
    }
}
