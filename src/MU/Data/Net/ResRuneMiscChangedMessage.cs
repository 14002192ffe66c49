/*
 * Carries the rune counters, without any rune lists, as a network message: the enabled holes byte
 * and four ints. These are the same scalar fields as ResAllRuneInfoMessage, written in the same
 * order, with the embed and pack lists left out.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ResRuneMiscChangedMessage : Message
    {
        /// <summary>
        /// A byte, so it holds 0 to 255 and is read back with readByte rather than readInt.
        /// </summary>
        private byte _enabledHoles;
        private int _runeFragmentNum;
        private int _runeExp;
        private int _lotteryCd;
        private int _crystal;

        public ResRuneMiscChangedMessage() { }

        public byte enabledHoles
        {
            get { return _enabledHoles; }
            set { _enabledHoles = value; }
        }

        public int runeFragmentNum
        {
            get { return _runeFragmentNum; }
            set { _runeFragmentNum = value; }
        }

        public int runeExp
        {
            get { return _runeExp; }
            set { _runeExp = value; }
        }

        public int lotteryCd
        {
            get { return _lotteryCd; }
            set { _lotteryCd = value; }
        }

        public int crystal
        {
            get { return _crystal; }
            set { _crystal = value; }
        }

        protected override bool writing()
        {
            writeByte(this.enabledHoles);
            writeInt(this.runeFragmentNum);
            writeInt(this.runeExp);
            writeInt(this.lotteryCd);
            writeInt(this.crystal);
            return true;
        }

        public override int getId()
        {
            return 731344;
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
        /// Reading must follow the write order of one byte then four ints. The four ints share a
        /// type, so a swap would not fail but would put each value in the wrong field.
        /// </summary>
        protected override bool reading()
        {
            this.enabledHoles = this.readByte();
            this.runeFragmentNum = this.readInt();
            this.runeExp = this.readInt();
            this.lotteryCd = this.readInt();
            this.crystal = this.readInt();
            return true;
        }
    }

}
