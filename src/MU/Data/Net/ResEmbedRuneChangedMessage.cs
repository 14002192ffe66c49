/*
 * Carries a position, a long id and a model id as a network message, in the order int, long, int.
 * This is the same layout RuneInfo uses, but here it is a message with its own getId rather than a
 * bean.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ResEmbedRuneChangedMessage : Message
    {
        private int _position;
        private long _id;
        private int _modelId;

        public ResEmbedRuneChangedMessage() { }

        public int position
        {
            get { return _position; }
            set { _position = value; }
        }

        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }

        protected override bool writing()
        {
            writeInt(this.position);
            writeLong(this.id);
            writeInt(this.modelId);
            return true;
        }

        public override int getId()
        {
            return 731341;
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
        /// Fields must be read in the order written: swapping id and position would misread the
        /// stream, since one is read as a long and the other as an int.
        /// </summary>
        protected override bool reading()
        {
            this.position = this.readInt();
            this.id = this.readLong();
            this.modelId = this.readInt();
            return true;
        }
    }

}
