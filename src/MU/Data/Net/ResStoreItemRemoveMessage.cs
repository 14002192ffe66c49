/*
 * Message identifying a store item by one Int64 itemId, written with writeLong and read with
 * readLong. getId returns its own constant, and getQueue and getServer return null.
 */
using System;
namespace MU.Data.Net
{
    public class ResStoreItemRemoveMessage : Message
    {

        private Int64 _itemId;
        public Int64 itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }



        public ResStoreItemRemoveMessage()
        {
        }
        protected override bool writing()
        {
            writeLong(itemId);
            return true;
        }


        public override int getId()
        {
            return 112103;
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
            return true;
        }

    }

}
