/*
 * Message carrying two ints, credit and chargeSum, written with writeInt and read with readInt in
 * that order. getId returns the fixed type identifier.
 */
namespace MU.Data.Net
{
    public class ResRadPacketExtraInfoMessage : Message
    {
        private int _credit;
        private int _chargeSum;
        public ResRadPacketExtraInfoMessage()
        {
        }

        public int credit
        {
            get
            {
                return _credit;
            }
            set
            {
                _credit = value;
            }
        }

        public int chargeSum
        {
            get
            {
                return _chargeSum;
            }
            set
            {
                _chargeSum = value;
            }
        }

        /// <summary>
        /// Both values are plain ints, so the payload is two ints. Swapping the order on one side
        /// would exchange credit and chargeSum without any other sign.
        /// </summary>
        protected override bool writing()
        {
            writeInt(credit);
            writeInt(chargeSum);
            return true;
        }
        public override int getId()
        {
            return 730372;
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
            credit = readInt();
            chargeSum = readInt();
            return true;
        }

    }
}
