/*
 * Carries a single int, runeModeId, as a network message. Writing sends it and reading restores
 * it, so the payload is exactly one int.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ReqExchangeRuneMessage : Message
    {
        private int _runeModeId;

        public ReqExchangeRuneMessage() { }

        public int runeModeId
        {
            get { return _runeModeId; }
            set { _runeModeId = value; }
        }

        protected override bool writing()
        {
            writeInt(this.runeModeId);
            return true;
        }

        public override int getId()
        {
            return 731105;
        }

        /// <summary>
        /// getQueue and getServer are plain public methods, not overrides, and both always return
        /// null here.
        /// </summary>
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
            this.runeModeId = this.readInt();
            return true;
        }
    }

}
