/*
 * Carries one int, line, under id 101212. writing() emits it with writeInt and reading() assigns
 * it back with readInt.
 */
using System;

namespace MU.Data.Net
{
    public class ReqSelectLineMessage : Message
    {
        private int _line;
        
        public int line
        {
            get { return _line; }
            set { _line = value; }
        }
        
        protected override bool writing()
        {
            writeInt(line);
            return true;
        }
        
        public override int getId()
        {
            return 101212;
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
        /// Both methods return true unconditionally, so neither of them reports a failure of its
        /// own.
        /// </summary>
        protected override bool reading()
        {
            line = readInt();
            return true;
        }
    }
}
