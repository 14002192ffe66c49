/*
 * Carries a single int, dir, under id 101213. writing() sends it with writeInt, reading() fills it
 * back with readInt, and both return true.
 */
using System;

namespace MU.Data.Net
{
    public class ReqChangeDirectMessage : Message
    {
        private int _dir;
        
        public int dir
        {
            get { return _dir; }
            set { _dir = value; }
        }
        
        /// <summary>
        /// The whole payload is one int, so a reader needs exactly one readInt to take this message
        /// apart.
        /// </summary>
        protected override bool writing()
        {
            writeInt(dir);
            return true;
        }
        
        public override int getId()
        {
            return 101213;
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
            dir = readInt();
            return true;
        }
    }
}
