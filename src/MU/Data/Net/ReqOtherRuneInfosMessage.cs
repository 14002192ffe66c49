/*
 * Carries one long player id as a network message, with the same payload as
 * ReqOtherRuneInfoMessage; only the value getId returns tells the two apart.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ReqOtherRuneInfosMessage : Message
    {
        private long _playerId;

        public ReqOtherRuneInfosMessage() { }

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

        public override int getId()
        {
            return 731108;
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
        /// Reading mirrors writing field for field, so a new field has to be added at the same spot
        /// in both.
        /// </summary>
        protected override bool reading()
        {
            this.playerId = this.readLong();
            return true;
        }
    }

}
