/*
 * Carries a byte, type, and an int, mapId, under id 101117. The byte is written and read first, so
 * reading() makes one readByte call before its readInt.
 */
using System;

namespace MU.Data.Net
{
    public class ResChangeMapMessage : Message
    {
        /// <summary>
        /// type is declared as a byte and sent with writeByte, unlike the int type field in
        /// ReqJumpMessage.
        /// </summary>
        private byte _type;
        private int _mapId;
        
        public byte type
        {
            get { return _type; }
            set { _type = value; }
        }
        
        public int mapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }
        
        protected override bool writing()
        {
            writeByte(type);
            writeInt(mapId);
            return true;
        }
        
        public override int getId()
        {
            return 101117;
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
            type = readByte();
            mapId = readInt();
            return true;
        }
    }
}
