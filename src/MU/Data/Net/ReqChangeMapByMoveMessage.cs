/*
 * Carries two ints, line and then tranId, under id 101206. writing() and reading() walk the fields
 * in that same order, so a new field must go at the same place in both methods or every later
 * value is read from the wrong position.
 */
using System;

namespace MU.Data.Net
{
    public class ReqChangeMapByMoveMessage : Message
    {
        private int _line;
        private int _tranId;
        
        public int line
        {
            get { return _line; }
            set { _line = value; }
        }
        
        public int tranId
        {
            get { return _tranId; }
            set { _tranId = value; }
        }
        
        protected override bool writing()
        {
            writeInt(line);
            writeInt(tranId);
            return true;
        }
        
        public override int getId()
        {
            return 101206;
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
        /// Reads line before tranId to mirror writing(). Both are ints, so swapping the order here
        /// would compile and quietly exchange the two values.
        /// </summary>
        protected override bool reading()
        {
            line = readInt();
            tranId = readInt();
            return true;
        }
    }
}
