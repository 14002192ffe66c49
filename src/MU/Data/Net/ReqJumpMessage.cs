/*
 * Sends an int type followed by a count-prefixed list of Position beans under id 101202. writing()
 * emits the count through writeShort before the items, and reading() reads that count first to
 * know how many readBean calls to make.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class ReqJumpMessage : Message
    {
        private int _type;
        private List<Position> _positions = new List<Position>();
        
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        
        public List<Position> positions
        {
            get { return _positions; }
            set { _positions = value; }
        }
        
        protected override bool writing()
        {
            writeInt(type);
            // The count goes first so reading() can bound its loop. With two positions the stream
            // is type, then the short 2, then two Position beans.
            writeShort(positions.Count);
            for (int i = 0; i < positions.Count; i++)
            {
                writeBean(positions[i]);
            }

            return true;
        }
        
        public override int getId()
        {
            return 101202;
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
            type = readInt();
            var positionsLength = readShort();
            for (int i = 0; i < positionsLength; i++)
            {
                // Adds to the existing list rather than replacing it, so any items already in
                // positions stay ahead of the ones read here.
                positions.Add(readBean<Position>());
            }

            return true;
        }
    }
}
