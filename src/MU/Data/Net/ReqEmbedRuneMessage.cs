/*
 * Carries a rune id and a position as a network message. Writing puts the long id first and the
 * int position second, and reading takes them back in that same order, so the two methods must
 * change together.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ReqEmbedRuneMessage : Message
    {
        private long _runeId;
        private int _position;

        public ReqEmbedRuneMessage() { }

        public long runeId
        {
            get { return _runeId; }
            set { _runeId = value; }
        }

        public int position
        {
            get { return _position; }
            set { _position = value; }
        }

        protected override bool writing()
        {
            // The long goes before the int, and reading expects exactly this order.
            writeLong(this.runeId);
            writeInt(this.position);
            return true;
        }

        public override int getId()
        {
            return 731101;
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
            this.runeId = this.readLong();
            this.position = this.readInt();
            return true;
        }
    }

}
