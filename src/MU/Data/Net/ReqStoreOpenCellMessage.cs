/*
 * Request message naming a store cell and an npc id as two Int32 values. getId returns its own
 * constant, and getQueue and getServer return null.
 */
using System;
namespace MU.Data.Net
{
    public class ReqStoreOpenCellMessage : Message
    {

        private Int32 _cellId;
        public Int32 cellId
        {
            get { return _cellId; }
            set { _cellId = value; }
        }
        private Int32 _npcid;
        public Int32 npcid
        {
            get { return _npcid; }
            set { _npcid = value; }
        }



        public ReqStoreOpenCellMessage()
        {
        }
        protected override bool writing()
        {
            // cellId goes on the wire before npcid, and reading assumes the same order, so
            // swapping these lines swaps the two fields for the reader.
            writeInt(cellId);
            writeInt(npcid);
            return true;
        }


        public override int getId()
        {
            return 112203;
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
            this.cellId = readInt();
            this.npcid = readInt();
            return true;
        }

    }

}
