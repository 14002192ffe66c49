/*
 * Sends a monsterId long followed by a Position bean under id 101115. reading() mirrors writing()
 * by taking the long first and the bean second.
 */
using System;

namespace MU.Data.Net
{
    public class ResMonsterStopMessage : Message
    {
        private long _monsterId;
        private Position _position;
        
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
        
        protected override bool writing()
        {
            writeLong(monsterId);
            writeBean(position);
            return true;
        }
        
        public override int getId()
        {
            return 101115;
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
        /// Assigns both fields, so a reused instance takes on the new monster and position
        /// together.
        /// </summary>
        protected override bool reading()
        {
            monsterId = readLong();
            position = readBean<Position>();
            return true;
        }
    }
}
