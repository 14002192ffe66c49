/*
 * Carries mapId and then line as two ints under id 101210. writing() and reading() must keep that
 * order so each int lands in its own field on the receiving side.
 */
using System;

namespace MU.Data.Net
{
    public class ReqGoldMapTransMessage : Message
    {
        private int _mapId;
        private int _line;
        
        public int mapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }
        
        public int line
        {
            get { return _line; }
            set { _line = value; }
        }
        
        protected override bool writing()
        {
            writeInt(mapId);
            writeInt(line);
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
        
        /// <summary>
        /// Reads mapId first. ReqChangeMapByMoveMessage puts line first, so the field order of one
        /// of these classes cannot be copied into the other.
        /// </summary>
        protected override bool reading()
        {
            mapId = readInt();
            line = readInt();
            return true;
        }
    }
}
