/*
 * Carries two bytes, success and gold, then two lists of longs, equipIds and exps. Each list is
 * written as a short count followed by its elements, and reading rebuilds both lists the same way
 * and in the same order.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net {
    public class ResExtractArtifactMessage : Message {
        private byte _success;
        private byte _gold;
        private List<long> _equipIds = new List<long>();
        private List<long> _exps = new List<long>();

        public ResExtractArtifactMessage() {}

        public byte success {
            get { return this._success; }
            set { this._success = value; }
        }

        public byte gold {
            get { return this._gold; }
            set { this._gold = value; }
        }

        public List<long> equipIds {
            get { return this._equipIds; }
            set { this._equipIds = value; }
        }

        public List<long> exps {
            get { return this._exps; }
            set { this._exps = value; }
        }

        /// <summary>
        /// For example, success 1, gold 0, equipIds [7, 8] and exps [100, 200] are written as byte
        /// 1, byte 0, short 2, 7, 8, short 2, 100, 200.
        /// </summary>
        protected override bool writing() {
            this.writeByte(this.success);
            this.writeByte(this.gold);
            this.writeShort(this.equipIds.Count);
            for(int i=0; i<this.equipIds.Count; i++) {
                this.writeLong(this.equipIds[i]);
            }
            this.writeShort(this.exps.Count);
            for(int i=0; i<this.exps.Count; i++) {
                this.writeLong(this.exps[i]);
            }
            return true;
        }

        public override int getId() {
            return 511214;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        /// <summary>
        /// Each list has its own count, so the two are read independently and nothing here makes
        /// their lengths equal. Both append to the initial empty lists, so a fresh instance is
        /// expected.
        /// </summary>
        protected override bool reading() {
            this.success = this.readByte();
            this.gold = this.readByte();
            for(int length = this.readShort(); length > 0; length--) {
                this.equipIds.Add(this.readLong());
            }
            for(int length = this.readShort(); length > 0; length--) {
                this.exps.Add(this.readLong());
            }
            return true;
        }
    }
}
