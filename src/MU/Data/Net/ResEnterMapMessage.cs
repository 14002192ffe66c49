/*
 * Sends a line int and a Position bean, pos, under id 101120. writing() emits the int before the
 * bean, and reading() consumes them in that same order.
 */
using System;

namespace MU.Data.Net
{
    public class ResEnterMapMessage : Message
    {
        private int _line;
        private Position _pos;
        
        public int line
        {
            get { return _line; }
            set { _line = value; }
        }
        
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        
        protected override bool writing()
        {
            writeInt(line);
            writeBean(pos);
            return true;
        }
        
        public override int getId()
        {
            return 101120;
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
        /// Replaces both fields on each call, taking line from readInt and pos from
        /// readBean&lt;Position&gt;.
        /// </summary>
        protected override bool reading()
        {
            line = readInt();
            pos = readBean<Position>();
            return true;
        }
    }
}
