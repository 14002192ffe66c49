/*
 * Request message carrying one Int32 taskId. writing emits it with writeInt, and reading takes it
 * back with readInt. getId gives its own constant, and getQueue and getServer return null.
 */
using System;
namespace MU.Data.Net
{
    public class ReqTaskAcceptMessage : Message
    {

        private Int32 _taskId;
        public Int32 taskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }



        public ReqTaskAcceptMessage()
        {
        }
        protected override bool writing()
        {
            writeInt(taskId);
            return true;
        }


        public override int getId()
        {
            return 120203;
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
            this.taskId = readInt();
            return true;
        }

    }

}
