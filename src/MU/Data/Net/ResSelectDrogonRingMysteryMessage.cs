/*
 * Carries two ints, id then masteryId, as a network message; writing and reading handle them in
 * that order.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ResSelectDrogonRingMysteryMessage : Message
    {
        private int _id;
        private int _masteryId;

        public ResSelectDrogonRingMysteryMessage() { }

        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int masteryId
        {
            get { return _masteryId; }
            set { _masteryId = value; }
        }

        protected override bool writing()
        {
            writeInt(this.id);
            writeInt(this.masteryId);
            return true;
        }

        public override int getId()
        {
            return 133200;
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
        /// Both fields are ints, so swapping their order in only one of writing or reading would
        /// not fail; the values would simply trade places.
        /// </summary>
        protected override bool reading()
        {
            this.id = this.readInt();
            this.masteryId = this.readInt();
            return true;
        }
    }

}
