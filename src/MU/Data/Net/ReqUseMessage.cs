/*
 * Carries one integer item id as a network message with id 600213. writing() puts itemId on the
 * wire and reading() takes it back, so both methods must keep the same one-int layout.
 */
namespace MU.Data.Net
{
    public class ReqUseMessage : Message
    {
        private int _itemId;
        public ReqUseMessage() { }
        public int itemId
        {
            get
            {
                return (_itemId);
            }
            set
            {
                _itemId = value;
            }
        }
        public override int getId()
        {
            return 600213;
        }
        /// <summary>
        /// getQueue and getServer return null here, as they do in every message type in this set.
        /// </summary>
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
            itemId = readInt();
            return true;
        }
        protected override bool writing()
        {
            writeInt(itemId);
            return true;
        }
    }
}
