/*
 * Message pairing an int money value with a full RedpacketInfo bean. writing sends the int first
 * and the bean second, and reading follows the same order.
 */
namespace MU.Data.Net
{
    public class ResOpenRadPacketResultMessage : Message
    {
        private int _money;
        private RedpacketInfo _info;
        public ResOpenRadPacketResultMessage()
        {
        }

        public int money
        {
            get
            {
                return _money;
            }
            set
            {
                _money = value;
            }
        }

        public RedpacketInfo info
        {
            get
            {
                return _info;
            }
            set
            {
                _info = value;
            }
        }

        protected override bool writing()
        {
            writeInt(money);
            writeBean(info);
            return true;
        }
        public override int getId()
        {
            return 730368;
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
            money = readInt();
            // The nested bean is read only after money, so its whole layout, including the
            // opened-player list, starts right after that int.
            info = readBean<RedpacketInfo>();
            return true;
        }

    }
}
