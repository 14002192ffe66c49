/*
 * Sends a monsterId long, a Position bean and a count-prefixed byte list under id 101112.
 * writing() emits them in that order, with the count going through writeShort. reading() takes the
 * long, the bean, the count and then that many bytes. ResMonsterRunPositionsMessage has the same
 * layout, and only the id differs.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class ResMonsterPositionsByFightMessage : Message
    {
        private long _monsterId;
        private Position _position;
        private List<byte> _positions = new List<byte>();
        
        public long monsterId
        {
            get { return _monsterId; }
            set { _monsterId = value; }
        }
        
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
            writeLong(monsterId);
            writeBean(position);
            // With two bytes in positions, the stream ends with the short 2 followed by the two
            // bytes. The count must come first so reading() knows where the list stops.
            writeShort(positions.Count);
            for (int i = 0; i < positions.Count; i++)
            {
                writeByte(positions[i]);
            }

            return true;
        }
        
        public override int getId()
        {
            return 101112;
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
            monsterId = readLong();
            position = readBean<Position>();
            var positionsLength = readShort();
            for (int i = 0; i < positionsLength; i++)
            {
                // Appends to the current list instead of replacing it, so earlier entries on a
                // reused instance stay in front.
                positions.Add(readByte());
            }

            return true;
        }
    }
}
