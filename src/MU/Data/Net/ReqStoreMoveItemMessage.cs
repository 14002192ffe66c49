/*
 * Request message for a store item move: an Int64 itemId, then toGridId, num and npcid as Int32
 * values. itemId is the only long and comes first, so it is written with writeLong and read with
 * readLong before the three ints. getQueue and getServer return null.
 */
using System;
namespace MU.Data.Net
{
    public class ReqStoreMoveItemMessage : Message
    {

        private Int64 _itemId;
        public Int64 itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        private Int32 _toGridId;
        public Int32 toGridId
        {
            get { return _toGridId; }
            set { _toGridId = value; }
        }
        private Int32 _num;
        public Int32 num
        {
            get { return _num; }
            set { _num = value; }
        }
        private Int32 _npcid;
        public Int32 npcid
        {
            get { return _npcid; }
            set { _npcid = value; }
        }



        public ReqStoreMoveItemMessage()
        {
        }
        protected override bool writing()
        {
            // The layout is itemId, toGridId, num, npcid. For example, moving 5 of item 9001 to
            // grid 3 at npc 12 sends 9001, 3, 5, 12 in that sequence, and reading assigns them
            // back in the same order.
            writeLong(itemId);
            writeInt(toGridId);
            writeInt(num);
            writeInt(npcid);
            return true;
        }


        public override int getId()
        {
            return 112201;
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
            this.itemId = readLong();
            this.toGridId = readInt();
            this.num = readInt();
            this.npcid = readInt();
            return true;
        }

    }

}
