/*
 * Request message with two Int32 fields, type and then taskId, both written with writeInt. Unlike
 * the daily requests, type here is a full Int32 rather than a byte, so a reader expecting a single
 * byte would lose its alignment. getQueue and getServer return null.
 */
using System;
namespace MU.Data.Net
{
    public class ReqGiveUpTaskMessage : Message
    {

        private Int32 _type;
        public Int32 type
        {
            get { return _type; }
            set { _type = value; }
        }
        private Int32 _taskId;
        public Int32 taskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }



        public ReqGiveUpTaskMessage()
        {
        }
        protected override bool writing()
        {
            writeInt(type);
            writeInt(taskId);
            return true;
        }


        public override int getId()
        {
            return 120209;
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
            this.type = readInt();
            this.taskId = readInt();
            return true;
        }

    }

}
