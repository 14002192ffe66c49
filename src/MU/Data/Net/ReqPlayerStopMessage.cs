/*
 * Wraps a single Position bean under id 101205. writing() hands it to writeBean, and reading()
 * sets the field to the result of readBean<Position>.
 */
using System;

namespace MU.Data.Net
{
    public class ReqPlayerStopMessage : Message
    {
        private Position _position;
        
        public Position position
        {
            get { return _position; }
            set { _position = value; }
        }
        
        protected override bool writing()
        {
            writeBean(position);
            return true;
        }
        
        public override int getId()
        {
            return 101205;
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
        /// Assigns position from the stream, so a reused instance has its previous value replaced.
        /// </summary>
        protected override bool reading()
        {
            position = readBean<Position>();
            return true;
        }
    }
}
