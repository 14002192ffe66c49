/*
 * Sends an equipment id as a long followed by a totem id as an int, and reads them back in that
 * order.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///请求图腾装备装备装载
    ///
    ///@version generate
    ///</summary>
    public class ReqTotemWearMessage : Message
    {
        ///<summary>
        ///装备ID
        ///</summary>
        private long _equipId;
        ///<summary>
        ///图腾ID
        ///</summary>
        private int _totemId;

        public ReqTotemWearMessage()
        {
        }

        public long equipId
        {
            get
            {
                return this._equipId;
            }
            set
            {
                this._equipId = value;
            }
        }

        public int totemId
        {
            get
            {
                return this._totemId;
            }
            set
            {
                this._totemId = value;
            }
        }

        /// <summary>
        /// The long comes first. If the order changed in only one of writing or reading, both
        /// fields would be misaligned, because a long and an int differ in width.
        /// </summary>
        protected override bool writing()
        {

            writeLong(equipId);
            writeInt(totemId);

            return true;
        }

        public override int getId()
        {
            return 528304;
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
        /// Must read the long before the int to match writing.
        /// </summary>
        protected override bool reading()
        {

            equipId = readLong();
            totemId = readInt();

            return true;
        }
    }
}
