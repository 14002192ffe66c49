/*
 * Request message carrying only a one-byte type. Its layout is the same as the daily clear-cd
 * request, but it reports its own getId constant. getQueue and getServer both return null.
 */
using System;
namespace MU.Data.Net
{
    public class ReqDailyExtraReceiveMessage : Message
    {

        private Byte _type;
        public Byte type
        {
            get { return _type; }
            set { _type = value; }
        }



        public ReqDailyExtraReceiveMessage()
        {
        }
        protected override bool writing()
        {
            writeByte(type);
            return true;
        }


        public override int getId()
        {
            return 120205;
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
