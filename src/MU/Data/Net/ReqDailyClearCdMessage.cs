/*
 * Request message with a single Byte type field, sent as one byte and read back as one byte. getId
 * returns a fixed value unique among these messages, and getQueue and getServer return null.
 */
using System;
namespace MU.Data.Net
{
    public class ReqDailyClearCdMessage : Message
    {

        private Byte _type;
        public Byte type
        {
            get { return _type; }
            set { _type = value; }
        }



        public ReqDailyClearCdMessage()
        {
        }
        protected override bool writing()
        {
            writeByte(type);
            return true;
        }


        public override int getId()
        {
            return 120200;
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
            this.type = readByte();
            return true;
        }

    }

}
