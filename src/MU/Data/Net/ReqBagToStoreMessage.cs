/*
 * Request message naming a bag cell and an npc id, written and read as two Int32 values in that
 * order. getQueue and getServer both return null.
 */
using System;
namespace MU.Data.Net
{
    public class ReqBagToStoreMessage : Message
    {

        private Int32 _bagCellId;
        public Int32 bagCellId
        {
            get { return _bagCellId; }
            set { _bagCellId = value; }
        }
        private Int32 _npcid;
        public Int32 npcid
        {
            get { return _npcid; }
            set { _npcid = value; }
        }



        public ReqBagToStoreMessage()
        {
        }
        protected override bool writing()
        {
            writeInt(bagCellId);
            writeInt(npcid);
            return true;
        }


        /// <summary>
        /// This constant differs from every other getId value among the message classes here.
        /// </summary>
        public override int getId()
        {
            return 112206;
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
            this.bagCellId = readInt();
            this.npcid = readInt();
            return true;
        }

    }

}
