/*
 * Message with a single int id as its payload, written by one writeInt and read by one readInt.
 * getId supplies the constant type identifier.
 */
namespace MU.Data.Net
{
    public class ReqHorcruxEnchantMessage : Message
    {
        private int _id;
        public ReqHorcruxEnchantMessage()
        {
        }

        public int id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// Nothing else is written, so both sides agree on a payload of exactly one int.
        /// </summary>
        protected override bool writing()
        {
            writeInt(id);
            return true;
        }
        public override int getId()
        {
            return 127005;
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
            id = readInt();
            return true;
        }

    }
}
