/*
 * Request message whose only field is an Int32 taskModelId, written and read with the Int methods.
 * It carries a model id, not the taskId field that the accept and finish requests use. getQueue
 * and getServer return null.
 */
using System;
namespace MU.Data.Net
{
    public class ReqTaskHintMessage : Message
    {

        private Int32 _taskModelId;
        public Int32 taskModelId
        {
            get { return _taskModelId; }
            set { _taskModelId = value; }
        }



        public ReqTaskHintMessage()
        {
        }
        protected override bool writing()
        {
            writeInt(taskModelId);
            return true;
        }


        public override int getId()
        {
            return 120204;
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
            this.taskModelId = readInt();
            return true;
        }

    }

}
