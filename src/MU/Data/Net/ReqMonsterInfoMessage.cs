/*
 * Carries one long, monsterId, under id 101214. writing() uses writeLong and reading() uses
 * readLong, so the field travels as a long on both sides and both calls must change together if
 * its type does.
 */
using System;

namespace MU.Data.Net
{
    public class ReqMonsterInfoMessage : Message
    {
        private long _monsterId;
        
        public long monsterId
        {
            get { return _monsterId; }
            set { _monsterId = value; }
        }
        
        protected override bool writing()
        {
            writeLong(monsterId);
            return true;
        }
        
        public override int getId()
        {
            return 101214;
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
            monsterId = readLong();
            return true;
        }
    }
}
