/*
 * Sends two Position beans, a start and a target, under id 101210. writing() serializes each with
 * writeBean, and reading() rebuilds them with readBean<Position> in the same start-then-target
 * order.
 */
using System;

namespace MU.Data.Net
{
    public class ReqJoystickMessage : Message
    {
        private Position _startPosition;
        private Position _targetPosition;
        
        public Position startPosition
        {
            get { return _startPosition; }
            set { _startPosition = value; }
        }
        
        public Position targetPosition
        {
            get { return _targetPosition; }
            set { _targetPosition = value; }
        }
        
        /// <summary>
        /// Start is written before target. Both have the same Position layout, so reading() can
        /// tell them apart only by this order.
        /// </summary>
        protected override bool writing()
        {
            writeBean(_startPosition);
            writeBean(_targetPosition);
            return true;
        }
        
        public override int getId()
        {
            return 101210;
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
            // Assigns the backing fields directly. Because the properties only get and set these
            // fields, this has the same effect as assigning through them.
            _startPosition = readBean<Position>();
            _targetPosition = readBean<Position>();
            return true;
        }
    }
}
