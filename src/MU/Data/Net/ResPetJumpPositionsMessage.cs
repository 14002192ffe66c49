/*
 * Sends petId as a long, state as a byte and time as an int, followed by a count-prefixed list of
 * Position beans, under id 101133. writing() and reading() walk these in the same order. The count
 * read through readShort bounds the loop of readBean<Position> calls.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class ResPetJumpPositionsMessage : Message
    {
        private long _petId;
        /// <summary>
        /// state goes out as a single byte, so writeByte in writing() and readByte in reading()
        /// must stay paired for it.
        /// </summary>
        private byte _state;
        private int _time;
        private List<Position> _positions = new List<Position>();
        
        public long petId
        {
            get { return _petId; }
            set { _petId = value; }
        }
        
        public byte state
        {
            get { return _state; }
            set { _state = value; }
        }
        
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        
        public List<Position> positions
        {
            get { return _positions; }
            set { _positions = value; }
        }
        
        protected override bool writing()
        {
            writeLong(petId);
            writeByte(state);
            writeInt(time);
            // The count is written after time and before any bean. With one position, the tail of
            // the stream is the short 1 followed by that single Position.
            writeShort(positions.Count);
            for (int i = 0; i < positions.Count; i++)
            {
                writeBean(positions[i]);
            }

            return true;
        }
        
        public override int getId()
        {
            return 101133;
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
            state = readByte();
            time = readInt();
            var positionsLength = readShort();
            for (int i = 0; i < positionsLength; i++)
            {
                // Each bean is added to the existing positions list, so entries already present
                // are kept in front.
                positions.Add(readBean<Position>());
            }

            return true;
        }
    }
}
