/*
 * Sends a list of long pitfall ids under id 101108 as a writeShort count followed by one writeLong
 * per id. reading() reads the count and then that many longs into pitfallIds.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class ResPitfallDisappearMessage : Message
    {
        private List<long> _pitfallIds = new List<long>();
        
        public List<long> pitfallIds
        {
            get { return _pitfallIds; }
            set { _pitfallIds = value; }
        }
        
        protected override bool writing()
        {
            // For ids {5, 8} the stream is the short 2, then the longs 5 and 8. An empty list
            // sends just the count 0.
            writeShort(pitfallIds.Count);
            for (int i = 0; i < pitfallIds.Count; i++)
            {
                writeLong(pitfallIds[i]);
            }
            return true;
        }
        
        public override int getId()
        {
            return 101108;
        }
        
        public String getQueue()
        {
            return null;
        }
        
        public String getServer()
        {
            return null;
        }
        
        protected override bool reading()
        {
            var pitfallIdsLength = readShort();
            for (int i = 0; i < pitfallIdsLength; i++)
            {
                // Adds to the existing list rather than replacing it.
                pitfallIds.Add(readLong());
            }

            return true;
        }
    }
}
