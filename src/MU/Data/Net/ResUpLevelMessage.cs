/*
 * Holds one int currentLevel under id 600036, written by writing() and read back by reading() as a
 * single int.
 */
namespace MU.Data.Net
{
    public class ResUpLevelMessage : Message
    {
        private int _currentLevel;
        public ResUpLevelMessage() { }
        public int currentLevel
        {
            get
            {
                return (_currentLevel);
            }
            set
            {
                _currentLevel = value;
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
        /// The body is only this one int, so reading() consumes one value and returns true.
        /// </summary>
        protected override bool reading()
        {
            currentLevel = readInt();
            return true;
        }
        protected override bool writing()
        {
            writeInt(currentLevel);
            return true;
        }
    }
}
