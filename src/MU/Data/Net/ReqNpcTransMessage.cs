/*
 * Sends npcId and mapId as ints, followed by a Position bean, under id 101209. reading() takes
 * them back in that exact order, with both ints before the bean.
 */
using System;

namespace MU.Data.Net
{
    public class ReqNpcTransMessage : Message
    {
        private int _npcId;
        private int _mapId;
        private Position _pos;
        
        public int npcId
        {
            get { return _npcId; }
            set { _npcId = value; }
        }
        
        public int mapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }
        
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        
        /// <summary>
        /// The bean comes last, after both ints. Inserting a field earlier would shift where
        /// reading() expects the Position to start.
        /// </summary>
        protected override bool writing()
        {
            writeInt(npcId);
            writeInt(mapId);
            writeBean(pos);
            return true;
        }
        
        public override int getId()
        {
            return 101209;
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
            npcId = readInt();
            mapId = readInt();
            // Replaces pos with the result of readBean<Position>, just as the two ints before it
            // replace their fields.
            pos = readBean<Position>();
            return true;
        }
    }
}
