/*
 * Sends a petId long followed by a Position bean under id 101134. ResPetStopMessage uses the same
 * layout, and only the id differs.
 */
using System;

namespace MU.Data.Net
{
    public class ResPetTranMoveMessage : Message
    {
        private long _petId;
        private Position _position;
        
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
        
        protected override bool writing()
        {
            writeLong(petId);
            writeBean(position);
            return true;
        }
        
        public override int getId()
        {
            return 101134;
        }
        
        public String getQueue()
        {
            return null;
        }
        
        public String getServer()
        {
            return null;
        }
        
        /// <summary>
        /// Reads petId before the position to mirror writing().
        /// </summary>
        protected override bool reading()
        {
            petId = readLong();
            position = readBean<Position>();
            return true;
        }
    }
}
