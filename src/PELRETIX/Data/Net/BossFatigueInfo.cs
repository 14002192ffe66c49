/*
 * Holds three integers and a list of ints. Writing emits the three ints, then a short count, then
 * that many ints. Reading mirrors this field for field and rebuilds the list from the count.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net {
    public class BossFatigueInfo : Bean {
        private int _type;
        private int _bossFatigueValue;
        private int _maxFatigueValue;
        private List<int> _killed = new List<int>();

        public BossFatigueInfo() {}

        public int type {
            get { return this._type; }
            set { this._type = value; }
        }

        public int bossFatigueValue {
            get { return this._bossFatigueValue; }
            set { this._bossFatigueValue = value; }
        }

        public int maxFatigueValue {
            get { return this._maxFatigueValue; }
            set { this._maxFatigueValue = value; }
        }

        public List<int> killed {
            get { return this._killed; }
            set { this._killed = value; }
        }

        /// <summary>
        /// The count goes out ahead of the elements so reading knows how many ints to take; a
        /// killed list of [5, 9] is written as the short 2 followed by the ints 5 and 9.
        /// </summary>
        protected override bool writing() {
            this.writeInt(this.type);
            this.writeInt(this.bossFatigueValue);
            this.writeInt(this.maxFatigueValue);
            this.writeShort(this.killed.Count);
            for(int i=0; i<this.killed.Count; i++) {
                this.writeInt(this.killed[i]);
            }
            return true;
        }

        protected override bool reading() {
            this.type = this.readInt();
            this.bossFatigueValue = this.readInt();
            this.maxFatigueValue = this.readInt();
            // Each pass appends to whatever killed already holds, so reading expects the empty
            // list from the field initializer; a count of zero or less reads no elements.
            for(int length = this.readShort(); length > 0; length--) {
                this.killed.Add(this.readInt());
            }
            return true;
        }
    }
}
