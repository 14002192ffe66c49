/*
 * Sends a list of ints, blocks, under id 101703 as a count followed by the items. writing() emits
 * blocks.Count through writeShort and then each int. reading() reads the count and calls readInt
 * that many times.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class ResMapBlocksMessage : Message
    {
        private List<int> _blocks = new List<int>();
        
        public List<int> blocks
        {
            get { return _blocks; }
            set { _blocks = value; }
        }
        
        protected override bool writing()
        {
            // For blocks {4, 9} the stream is the short 2, then the ints 4 and 9. An empty list
            // sends only the count 0.
            writeShort(blocks.Count);
            for (int i = 0; i < blocks.Count; i++)
            {
                writeInt(blocks[i]);
            }
            return true;
        }
        
        public override int getId()
        {
            return 101703;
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
            var blocksLength = readShort();
            for (int i = 0; i < blocksLength; i++)
            {
                // Adds onto the existing blocks list, so any items already present remain ahead of
                // the ones read.
                blocks.Add(readInt());
            }

            return true;
        }
    }
}
