/*
 * Carries one RuneInfo bean as a network message. Writing hands it to writeBean and reading builds
 * it with readBean<RuneInfo>, so the bean's own writing and reading define its bytes.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ResRuneAddedMessage : Message
    {
        /// <summary>
        /// Starts null and is set only by reading or by the caller.
        /// </summary>
        private RuneInfo _info;

        public ResRuneAddedMessage() { }

        public RuneInfo info
        {
            get { return _info; }
            set { _info = value; }
        }

        protected override bool writing()
        {
            this.writeBean(this.info);
            return true;
        }

        public override int getId()
        {
            return 731342;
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
            this.info = this.readBean<RuneInfo>();
            return true;
        }
    }

}
