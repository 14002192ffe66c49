/*
 * Sends petId, one standalone Position bean and then a count-prefixed list of Position beans under
 * id 101122. Unlike the monster run message, whose list holds bytes, each list entry here is a
 * full Position written with writeBean.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class ResPetRunPositionsMessage : Message
    {
        private long _petId;
        private Position _position;
        private List<Position> _positions = new List<Position>();
        
        public long petId
        {
            get { return _petId; }
            set { _petId = value; }
        }
        
        public Position position
        {
            get { return _position; }
            set { _position = value; }
        }
        
        public List<Position> positions
        {
            get { return _positions; }
            set { _positions = value; }
        }
        
        protected override bool writing()
        {
            writeLong(petId);
            writeBean(position);
            // For a list of three positions, the stream carries petId, the standalone position,
            // the short 3, then three Position beans.
            writeShort(positions.Count);
            for (int i = 0; i < positions.Count; i++)
            {
                writeBean(positions[i]);
            }

            return true;
        }
        
        public override int getId()
        {
            return 101122;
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
            petId = readLong();
            position = readBean<Position>();
            var positionsLength = readShort();
            for (int i = 0; i < positionsLength; i++)
            {
                // Appends each bean it reads, so prior contents of positions stay ahead of the new
                // entries.
                positions.Add(readBean<Position>());
            }

            return true;
        }
    }
}
