/*
 * Carries one long player id as a network message. Writing sends it and reading restores it, so
 * the payload is exactly one long.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ReqOtherRuneInfoMessage : Message
    {
        private long _playerId;

        public ReqOtherRuneInfoMessage() { }

        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        protected override bool writing()
        {
            writeLong(this.playerId);
            return true;
        }

        /// <summary>
        /// Returns a fixed identifier that differs from the one in ReqOtherRuneInfosMessage, which
        /// carries the same single long.
        /// </summary>
        public override int getId()
        {
            return 731106;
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
            this.playerId = this.readLong();
            return true;
        }
    }

}
