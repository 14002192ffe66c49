/*
 * Carries one long rune id as a network message. Writing sends it and reading restores it, so the
 * payload is a single long.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ReqUpgradeRuneMessage : Message
    {
        private long _runeId;

        public ReqUpgradeRuneMessage() { }

        public long runeId
        {
            get { return _runeId; }
            set { _runeId = value; }
        }

        protected override bool writing()
        {
            writeLong(this.runeId);
            return true;
        }

        public override int getId()
        {
            return 731104;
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
        /// Overwrites runeId with the value read, replacing anything set before reading.
        /// </summary>
        protected override bool reading()
        {
            this.runeId = this.readLong();
            return true;
        }
    }

}
