/*
 * Sends playerId and personid as longs, then bef as an int, under id 100202. reading() restores
 * them in the same long, long, int sequence and returns true.
 */
using System;

namespace MU.Data.Net
{
    public class ReqSelectCharacterMessage : Message
    {
        private long _playerId;
        private long _personid;
        private int _bef;
        
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        
        public long personid
        {
            get { return _personid; }
            set { _personid = value; }
        }
        
        public int bef
        {
            get { return _bef; }
            set { _bef = value; }
        }
        
        /// <summary>
        /// Both longs come before the int. Because the two longs share a type, swapping their order
        /// in only one method would compile and mix up the two ids on the other side.
        /// </summary>
        protected override bool writing()
        {
            writeLong(playerId);
            writeLong(personid);
            writeInt(bef);
            return true;
        }
        
        public override int getId()
        {
            return 100202;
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
        /// Assigns all three fields, so a reused instance keeps none of its earlier values.
        /// </summary>
        protected override bool reading()
        {
            playerId = readLong();
            personid = readLong();
            bef = readInt();
            return true;
        }
    }
}
