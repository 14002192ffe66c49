/*
 * Message carrying a list of long values, sent as a short count followed by each long. reading
 * pulls the count first and then that many longs.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class ReqHorcruxResolveMessage : Message
    {
        /// <summary>
        /// Starts empty, so an unfilled message writes a count of zero. reading appends to
        /// whichever list is held.
        /// </summary>
        private List<long> _items = new List<long>();
        public ReqHorcruxResolveMessage()
        {
        }

        public List<long> items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
            }
        }

        protected override bool writing()
        {
            // With items 5 and 9, the payload is the count 2, then the long 5, then the long 9.
            writeShort(items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                writeLong(items[i]);
            }
            return true;
        }
        public override int getId()
        {
            return 127004;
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
            int items_length = readShort();
            for (int i = 0; i < items_length; i++)
            {
                items.Add(readLong());
            }
            return true;
        }

    }
}
