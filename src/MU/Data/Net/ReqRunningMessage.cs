/*
 * Sends a Position bean followed by a count-prefixed list of bytes under id 101201. writing() puts
 * the position first, then the list length through writeShort, then each byte. reading() follows
 * the same sequence and loops as many times as the count it read.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class ReqRunningMessage : Message
    {
        private Position _position;
        private List<byte> _positions = new List<byte>();
        
        public Position position
        {
            get { return _position; }
            set { _position = value; }
        }
        
        public List<byte> positions
        {
            get { return _positions; }
            set { _positions = value; }
        }
        
        protected override bool writing()
        {
            writeBean(position);
            // With positions holding three bytes, the stream is the Position bean, the short 3,
            // then the three bytes. An empty list writes only the count 0.
            writeShort(positions.Count);
            for (int i = 0; i < positions.Count; i++)
            {
                writeByte(positions[i]);
            }

            return true;
        }
        
        public override int getId()
        {
            return 101201;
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
            position = readBean<Position>();
            var positionsLength = readShort();
            for (int i = 0; i < positionsLength; i++)
            {
                // Appends to whatever positions already holds rather than clearing it first.
                positions.Add(readByte());
            }

            return true;
        }
    }
}
