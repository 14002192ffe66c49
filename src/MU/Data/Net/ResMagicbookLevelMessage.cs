/*
 * Sends one int level under id 600026. reading() assigns it from a single readInt and writing()
 * sends it with writeInt, so the body holds exactly that value.
 */
namespace MU.Data.Net
{
    public class ResMagicbookLevelMessage : Message
    {
        private int _level;
        public ResMagicbookLevelMessage() { }
        public int level
        {
            get
            {
                return (_level);
            }
            set
            {
                _level = value;
            }
        }
        public override int getId()
        {
            return 600026;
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
            level = readInt();
            return true;
        }
        protected override bool writing()
        {
            writeInt(level);
            return true;
        }
    }
}
