/*
 * Response message with id 124107 that carries an error code byte and the id of the mail
 * concerned, written as a byte and then a long. reading takes the same two fields in that order,
 * and both methods return true.
 */
using UnityEngine;

namespace MU.Data.Net
{
    public class ResMailReturnToClientMessage : Message
    {
        private byte _btErrorCode;
        private long _mailid;
        public byte btErrorCode { get { return _btErrorCode; } set { _btErrorCode = value; } }
        public long mailid { get { return _mailid; } set { _mailid = value; } }
        public ResMailReturnToClientMessage()
        {
        }
        protected override bool writing()
        {
            writeByte(btErrorCode);
            writeLong(mailid);
            return true;
        }
        public override int getId()
        {
            // getId supplies the message id, while getQueue and getServer return null.
            return 124107;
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
            btErrorCode = readByte();
            mailid = readLong();

            return true;
        }
    }
}
