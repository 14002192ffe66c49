/*
 * Message whose payload is a single byte success value, sent with writeByte and read with
 * readByte. getId returns the fixed type identifier.
 */
namespace MU.Data.Net
{
    public class ResQuitGuildMessage : Message
    {
        /// <summary>
        /// A byte, not a bool; the code passes its value through without interpreting it.
        /// </summary>
        private byte _success;
        public ResQuitGuildMessage()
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
            return 730314;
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
