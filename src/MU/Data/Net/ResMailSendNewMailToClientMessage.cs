/*
 * Response message with id 124104 whose whole body is one error code byte. writing sends it,
 * reading reads it back, and getQueue and getServer both return null.
 */
using UnityEngine;

namespace MU.Data.Net
{
    public class ResMailSendNewMailToClientMessage : Message
    {
        private byte _btErrorCode;
        public byte btErrorCode { get { return _btErrorCode; } set { _btErrorCode = value; } }
        public ResMailSendNewMailToClientMessage()
        {
        }
        protected override bool writing()
        {
            writeByte(btErrorCode);
            return true;
        }
        public override int getId()
        {
            return 124104;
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

            return true;
        }
    }
}
