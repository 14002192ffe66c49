/*
 * Carries two ints, type and step, under id 600044. writing() emits type before step, and
 * reading() restores them in the same order.
 */
namespace MU.Data.Net
{
    public class ResDeblockingMessage : Message
    {
        private int _type;
        private int _step;
        public ResDeblockingMessage() { }
        public int type
        {
            get
            {
                return (_type);
            }
            set
            {
                _type = value;
            }
        }
        public int step
        {
            get
            {
                return (_step);
            }
            set
            {
                _step = value;
            }
        }
        public override int getId()
        {
            return 600044;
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
        /// Both values are ints, so a swapped read would still succeed but would leave type holding
        /// the step value and the reverse. Keep this order tied to writing().
        /// </summary>
        protected override bool reading()
        {
            type = readInt();
            step = readInt();
            return true;
        }
        protected override bool writing()
        {
            writeInt(type);
            writeInt(step);
            return true;
        }
    }
}
