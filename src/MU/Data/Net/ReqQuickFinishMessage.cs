/*
 * Request message with taskId as an Int32 followed by type as a single byte. This order puts the
 * id first, the reverse of ReqTaskFinishMessage, so the two layouts are not interchangeable even
 * though both carry a type and a task id. getQueue and getServer return null.
 */
using System;
namespace MU.Data.Net
{
    public class ReqQuickFinishMessage : Message
    {

        private Int32 _taskId;
        public Int32 taskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }
        private Byte _type;
        public Byte type
        {
            get { return _type; }
            set { _type = value; }
        }



        public ReqQuickFinishMessage()
        {
        }
        protected override bool writing()
        {
            writeInt(taskId);
            writeByte(type);
            return true;
        }


        public override int getId()
        {
            return 120206;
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
            this.type = readByte();
            return true;
        }

    }

}
