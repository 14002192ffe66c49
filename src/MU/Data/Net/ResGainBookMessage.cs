/*
 * Carries a single int result under id 600038. writing() sends it and reading() restores it in the
 * same one-value layout.
 */
namespace MU.Data.Net
{
    public class ResGainBookMessage : Message
    {
        private int _result;
        public ResGainBookMessage() { }
        public int result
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
            return 600038;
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
        /// After the one read this returns true; there is no branch that reports failure.
        /// </summary>
        protected override bool reading()
        {
            result = readInt();
            return true;
        }
        protected override bool writing()
        {
            writeInt(result);
            return true;
        }
    }
}
