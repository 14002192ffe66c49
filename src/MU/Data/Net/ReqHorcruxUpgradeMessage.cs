/*
 * Message that carries one int id, written with writeInt and read back with readInt. getId gives
 * its fixed type identifier.
 */
namespace MU.Data.Net
{
    public class ReqHorcruxUpgradeMessage : Message
    {
        private int _id;
        public ReqHorcruxUpgradeMessage()
        {
        }

        public int id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// The single int is the entire payload. Adding a field here requires a matching read in
        /// reading at the same position.
        /// </summary>
        protected override bool writing()
        {
            writeInt(id);
            return true;
        }
        public override int getId()
        {
            return 127003;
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
            id = readInt();
            return true;
        }

    }
}
