/*
 * Pairs personId, a long, with dir, an int, under id 101127. It carries the same int dir that
 * ReqChangeDirectMessage sends, preceded by personId. Both writing() and reading() handle the long
 * before the int.
 */
using System;

namespace MU.Data.Net
{
    public class ResChangeDirectMessage : Message
    {
        private long _personId;
        private int _dir;
        
        public long personId
        {
            get { return _personId; }
            set { _personId = value; }
        }
        
        public int dir
        {
            get { return _dir; }
            set { _dir = value; }
        }
        
        protected override bool writing()
        {
            writeLong(personId);
            writeInt(dir);
            return true;
        }
        
        public override int getId()
        {
            return 101127;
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
        /// Reads personId first to mirror writing(), then dir.
        /// </summary>
        protected override bool reading()
        {
            personId = readLong();
            dir = readInt();
            return true;
        }
    }
}
