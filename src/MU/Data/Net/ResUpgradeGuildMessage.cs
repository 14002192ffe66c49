/*
 * Message with one byte success value as its whole payload, passed through writeByte and readByte.
 * getId returns the constant identifier.
 */
namespace MU.Data.Net
{
    public class ResUpgradeGuildMessage : Message
    {
        /// <summary>
        /// Kept as a raw byte, the same shape as ResQuitGuildMessage's success field; nothing here
        /// interprets its value.
        /// </summary>
        private byte _success;
        public ResUpgradeGuildMessage()
        {
        }

        public byte success
        {
            get
            {
                return _success;
            }
            set
            {
                _success = value;
            }
        }

        protected override bool writing()
        {
            writeByte(success);
            return true;
        }
        public override int getId()
        {
            return 730316;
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
            success = readByte();
            return true;
        }

    }
}
