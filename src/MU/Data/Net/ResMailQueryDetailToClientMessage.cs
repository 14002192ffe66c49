/*
 * Response message with id 124102 that carries an error code byte followed by one nested
 * MailDetailInfo bean. getId supplies the message id, and getQueue and getServer return null.
 */
using UnityEngine;

namespace MU.Data.Net
{
    public class ResMailQueryDetailToClientMessage : Message
    {

        private byte _btErrorCode;
        private MailDetailInfo _mailDetail;
        public byte btErrorCode { get { return _btErrorCode; } set { _btErrorCode = value; } }
        public MailDetailInfo mailDetail { get { return _mailDetail; } set { _mailDetail = value; } }
        public ResMailQueryDetailToClientMessage()
        {
        }
        protected override bool writing()
        {
            writeByte(btErrorCode);
            // The detail bean follows the error code, and reading rebuilds it with
            // readBean<MailDetailInfo> at the same position.
            writeBean(mailDetail);
            return true;
        }
        public override int getId()
        {
            return 124102;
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
            mailDetail = readBean<MailDetailInfo>();

            return true;
        }
    }
}
