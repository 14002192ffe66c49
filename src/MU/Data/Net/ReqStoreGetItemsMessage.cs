/*
 * Request message whose payload is a single Int32 npcid, the same layout as the store clear-up
 * request. Its getId constant differs from that request's. getQueue and getServer return null.
 */
using System;
namespace MU.Data.Net
{
    public class ReqStoreGetItemsMessage : Message
    {

        private Int32 _npcid;
        public Int32 npcid
        {
            get { return _npcid; }
            set { _npcid = value; }
        }



        public ReqStoreGetItemsMessage()
        {
        }
        protected override bool writing()
        {
            writeInt(npcid);
            return true;
        }


        public override int getId()
        {
            return 112200;
        }

        public string getQueue()
        {
            return null;
        }

        public string getServer()
        {
            return null;
        }

        protected override bool reading()
        {
            this.npcid = readInt();
            return true;
        }

    }

}
