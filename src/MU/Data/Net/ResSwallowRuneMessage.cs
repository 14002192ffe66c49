/*
 * Carries a list of rune ids as a network message, laid out exactly like ReqSwallowRuneMessage: a
 * short count, then one long per id, read back in the same way.
 */
using System;
using System.Collections.Generic;
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ResSwallowRuneMessage : Message
    {
        private List<long> _runeIds = new List<long>();

        public ResSwallowRuneMessage() { }

        public List<long> runeIds
        {
            get { return _runeIds; }
            set { _runeIds = value; }
        }

        protected override bool writing()
        {
            this.writeShort(this.runeIds.Count);
            for (int i = 0; i < this.runeIds.Count; i++)
            {
                this.writeLong(this.runeIds[i]);
            }
            return true;
        }

        public override int getId()
        {
            return 731303;
        }

        public string getQueue()
        {
            return null;
        }

        public string getServer()
        {
            return null;
        }

        protected override bool reading()
        {
            // The count read first bounds the loop, so for a count of 3 exactly three longs are
            // appended to runeIds, after any entries already there.
            int len_runeIds = this.readShort();
            for (int i = 0; i < len_runeIds; i++)
            {
                this.runeIds.Add(this.readLong());
            }
            return true;
        }
    }

}
