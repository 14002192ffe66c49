/*
 * Message carrying an int money, an int partNum and a message string, which writing and reading
 * handle in that order. getId returns the constant identifier that tags this message type.
 */
namespace MU.Data.Net
{
    public class ReqCreateRedPacketMessage : Message
    {
        private int _money;
        private int _partNum;
        private string _message;
        public ReqCreateRedPacketMessage()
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

        public int partNum
        {
            get
            {
                return _partNum;
            }
            set
            {
                _partNum = value;
            }
        }

        public string message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
            }
        }

        /// <summary>
        /// The string goes last, after the two fixed-width ints. reading relies on this same order
        /// to place each value in the right property, so reordering one side without the other
        /// swaps money and partNum.
        /// </summary>
        protected override bool writing()
        {
            writeInt(money);
            writeInt(partNum);
            writeString(message);
            return true;
        }
        public override int getId()
        {
            return 730137;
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
            partNum = readInt();
            message = readString();
            return true;
        }

    }
}
