/*
 * Holds one integer gainState under id 600036, written and read as a single int.
 */
namespace MU.Data.Net
{
    public class ResBookGainStateMessage : Message
    {
        private int _gainState;
        public ResBookGainStateMessage() { }
        public int gainState
        {
            get
            {
                return (_gainState);
            }
            set
            {
                _gainState = value;
            }
        }
        public override int getId()
        {
            return 600036;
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
        /// The payload is nothing more than this one int, so reading() reads it and returns true.
        /// </summary>
        protected override bool reading()
        {
            gainState = readInt();
            return true;
        }
        protected override bool writing()
        {
            writeInt(gainState);
            return true;
        }
    }
}
