/*
 * Message with a cellId and an isSuccess value, both Int32 on the wire. isSuccess is sent with
 * writeInt rather than as a byte or bool, unlike issuccess in the skill result message, so it
 * holds a whole integer. getQueue and getServer return null.
 */
using System;
namespace MU.Data.Net
{
    public class ResStoreOpenCellResultMessage : Message
    {

        private Int32 _cellId;
        public Int32 cellId
        {
            get { return _cellId; }
            set { _cellId = value; }
        }
        private Int32 _isSuccess;
        public Int32 isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }



        public ResStoreOpenCellResultMessage()
        {
        }
        protected override bool writing()
        {
            writeInt(cellId);
            writeInt(isSuccess);
            return true;
        }


        public override int getId()
        {
            return 112106;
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
            this.isSuccess = readInt();
            return true;
        }

    }

}
