/*
 * Carries a single award-state byte for first-charge rewards. writing sends it with writeByte and
 * reading restores it with readByte. getId returns the constant, and getQueue and getServer return
 * null.
 */
namespace MU.Data.Net
{
    public class ResActivityFirstChargingMessage : Message
    {
        // ---------------------------------------
        private byte _award;

        //----------------------------------------
        public ResActivityFirstChargingMessage()
        {

        }

        /// <summary>
        /// 0、1、2、3、4 无法领取、可领取、已领取
        /// </summary>
        public byte award
        {
            get { return _award; }
            set { _award = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            // This byte is the whole body, so the message body is one value long.
            writeByte(award);
            return true;
        }

        public override int getId()
        {	//700016
            return 700016;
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
            award = readByte();
            return true;
        }
    }
}
