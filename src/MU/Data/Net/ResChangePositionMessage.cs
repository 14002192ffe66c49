/*
 * Sends a personId long followed by a Position bean under id 101128. reading() reads the long and
 * then the bean, mirroring writing().
 */
using System;

namespace MU.Data.Net
{
    public class ResChangePositionMessage : Message
    {
        private long _personId;
        private Position _position;
        
        public long personId
        {
            get { return _personId; }
            set { _personId = value; }
        }
        
        public Position position
        {
            get { return _position; }
            set { _position = value; }
        }
        
        /// <summary>
        /// ResJumpSetPositionMessage and ResJoystickMessage use the same long-then-bean layout.
        /// Among the three, only the value returned by getId() differs.
        /// </summary>
        protected override bool writing()
        {
            writeLong(personId);
            writeBean(position);
            return true;
        }
        
        public override int getId()
        {
            return 101128;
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
            personId = readLong();
            position = readBean<Position>();
            return true;
        }
    }
}
