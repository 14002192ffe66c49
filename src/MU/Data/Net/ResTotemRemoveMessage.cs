/*
 * Carries one long equipment id, written with writeLong and read with readLong. getId reports a
 * fixed int for this class.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///删除图腾装备通知
    ///
    ///@version generate
    ///</summary>
    public class ResTotemRemoveMessage : Message
    {
        ///<summary>
        ///装备ID
        ///</summary>
        private long _id;

        public ResTotemRemoveMessage()
        {
        }

        public long id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        /// <summary>
        /// The body is this single long.
        /// </summary>
        protected override bool writing()
        {

            writeLong(id);

            return true;
        }

        public override int getId()
        {
            return 528313;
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

            id = readLong();

            return true;
        }
    }
}
