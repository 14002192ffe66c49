/*
 * Sends a playerId long followed by one Position bean under id 101215. reading() takes the long
 * and then the bean, in the order writing() emitted them.
 */
using System;

namespace MU.Data.Net
{
    public class ResJoystickMessage : Message
    {
        private long _playerId;
        private Position _position;
        
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        
        public Position position
        {
            get { return _position; }
            set { _position = value; }
        }
        
        /// <summary>
        /// Writes one position, whereas ReqJoystickMessage writes two, so the two classes cannot
        /// share a reading() body.
        /// </summary>
        protected override bool writing()
        {
            writeLong(playerId);
            writeBean(position);
            return true;
        }
        
        public override int getId()
        {
            return 101215;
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
            playerId = readLong();
            position = readBean<Position>();
            return true;
        }
    }
}
