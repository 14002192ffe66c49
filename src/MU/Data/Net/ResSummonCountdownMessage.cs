/*
 * Message whose only payload is a seconds value, held as an int but written with writeShort and
 * read with readShort. getId gives the fixed type identifier.
 */
namespace MU.Data.Net
{
    public class ResSummonCountdownMessage : Message
    {
        private int _seconds;
        public ResSummonCountdownMessage()
        {
        }

        public int seconds
        {
            get
            {
                return _seconds;
            }
            set
            {
                _seconds = value;
            }
        }

        protected override bool writing()
        {
            // The short-width slot means seconds travels narrower than its int field, and reading
            // must also use readShort to stay aligned.
            writeShort(seconds);
            return true;
        }
        public override int getId()
        {
            return 730354;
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
            seconds = readShort();
            return true;
        }

    }
}
