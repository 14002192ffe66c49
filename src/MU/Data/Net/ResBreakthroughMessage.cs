/*
 * Carries a single byte result under id 600031. Unlike the int-based result messages, writing()
 * and reading() use the byte calls here.
 */
namespace MU.Data.Net
{
    public class ResBreakthroughMessage : Message
    {
        private byte _result;
        public ResBreakthroughMessage() { }
        public byte result
        {
            get
            {
                return (_result);
            }
            set
            {
                _result = value;
            }
        }
        public override int getId()
        {
            return 600031;
        }
        public string getQueue()
        {
            return null;
        }
        public string getServer()
        {
            return null;
        }
        /// <summary>
        /// The property is a byte, so any value read here lies between 0 and 255. A caller that
        /// needs a wider result cannot get one through this message.
        /// </summary>
        protected override bool reading()
        {
            result = readByte();
            return true;
        }
        protected override bool writing()
        {
            writeByte(result);
            return true;
        }
    }
}
