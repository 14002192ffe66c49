/*
 * Wraps one integer result in a message with id 600037. writing() emits result as an int and
 * reading() restores it from the same position, so the two methods must stay symmetric.
 */
namespace MU.Data.Net
{
    public class ResAdvancedUpMessage : Message
    {
        private int _result;
        public ResAdvancedUpMessage() { }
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
            return 600037;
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
        /// The body is only this one int, so reading() takes one value, assigns it through the
        /// property and returns true.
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
