/*
 * Message with id 124201 whose body is a single string held in mailJsonstr, written with
 * writeString and read back with readString. It has no error code, unlike the other mail messages
 * here, and getQueue and getServer return null.
 */
using UnityEngine;

namespace MU.Data.Net
{
    public class ResMailSendSystemMailToServerMessage : Message
    {
        private string _mailJsonstr;
        public string mailJsonstr { get { return _mailJsonstr; } set { _mailJsonstr = value; } }
        public ResMailSendSystemMailToServerMessage()
        {
        }
        protected override bool writing()
        {
            writeString(mailJsonstr);
            return true;
        }
        public override int getId()
        {
            return 124201;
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
            mailJsonstr = readString();

            return true;
        }
    }
}
