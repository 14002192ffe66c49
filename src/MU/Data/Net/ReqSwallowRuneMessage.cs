/*
 * Carries a list of rune ids as a network message, encoded as a short count followed by one long
 * per id. Reading uses that count to know how many longs to take.
 */
using System;
using System.Collections.Generic;
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ReqSwallowRuneMessage : Message
    {
        private List<long> _runeIds = new List<long>();

        public ReqSwallowRuneMessage() { }

        public List<long> runeIds
        {
            get { return _runeIds; }
            set { _runeIds = value; }
        }

        protected override bool writing()
        {
            // For ids [5, 9] this writes a count of 2, then the longs 5 and 9; an empty list sends
            // just a count of 0.
            this.writeShort(this.runeIds.Count);
            for (int i = 0; i < this.runeIds.Count; i++)
            {
                this.writeLong(this.runeIds[i]);
            }
            return true;
        }

        public override int getId()
        {
            return 731103;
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
            int len_runeIds = this.readShort();
            for (int i = 0; i < len_runeIds; i++)
            {
                this.runeIds.Add(this.readLong());
            }
            return true;
        }
    }

}
