/*
 * Carries a removed rune's long id and an isSwallowRemove byte as a network message, written and
 * read in that order.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ResRuneRemovedMessage : Message
    {
        private long _runeId;
        /// <summary>
        /// Held as a byte rather than a bool, so it goes through writeByte and readByte and can
        /// carry any value from 0 to 255, not just two.
        /// </summary>
        private byte _isSwallowRemove;

        public ResRuneRemovedMessage() { }

        public long runeId
        {
            get { return _runeId; }
            set { _runeId = value; }
        }

        public byte isSwallowRemove
        {
            get { return _isSwallowRemove; }
            set { _isSwallowRemove = value; }
        }

        protected override bool writing()
        {
            writeLong(this.runeId);
            writeByte(this.isSwallowRemove);
            return true;
        }

        public override int getId()
        {
            return 731343;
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
            this.isSwallowRemove = this.readByte();
            return true;
        }
    }

}
