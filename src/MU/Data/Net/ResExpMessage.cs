/*
 * Sends one integer exp under id 600030. reading() and writing() each handle just that int, so the
 * message body is exactly one int.
 */
namespace MU.Data.Net
{
    public class ResExpMessage : Message
    {
        private int _exp;
        public ResExpMessage() { }
        public int exp
        {
            get
            {
                return (_exp);
            }
            set
            {
                _exp = value;
            }
        }
        public override int getId()
        {
            return 600030;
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
            exp = readInt();
            return true;
        }
        protected override bool writing()
        {
            writeInt(exp);
            return true;
        }
    }
}
