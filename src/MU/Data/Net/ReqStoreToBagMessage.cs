/*
 * Request message with storeCellId and npcid, both Int32, written and read in that order. Its
 * payload has the same shape as ReqBagToStoreMessage, but it reports its own getId constant.
 * getQueue and getServer return null.
 */
using System;
namespace MU.Data.Net
{
    public class ReqStoreToBagMessage : Message
    {

        private Int32 _storeCellId;
        public Int32 storeCellId
        {
            get { return _storeCellId; }
            set { _storeCellId = value; }
        }
        private Int32 _npcid;
        public Int32 npcid
        {
            get { return _npcid; }
            set { _npcid = value; }
        }



        public ReqStoreToBagMessage()
        {
        }
        protected override bool writing()
        {
            writeInt(storeCellId);
            writeInt(npcid);
            return true;
        }


        public override int getId()
        {
            return 112207;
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
            this.storeCellId = readInt();
            this.npcid = readInt();
            return true;
        }

    }

}
