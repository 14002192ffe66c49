/*
 * Carries a totem id and a status byte, written as an int then a byte and read back in that order.
 * ResTotemActionMessage uses the same int-then-byte layout.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///请求图腾激活/升级操作
    ///
    ///@version generate
    ///</summary>
    public class ReqTotemActionMessage : Message
    {
        ///<summary>
        ///图腾ID
        ///</summary>
        private int _totemId;
        ///<summary>
        ///状态
        ///</summary>
        private byte _status;

        public ReqTotemActionMessage()
        {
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
        /// A byte holds 0 to 255. A value cast from an int keeps only its low 8 bits, so 256
        /// becomes 0.
        /// </summary>
        public byte status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        /// <summary>
        /// The int goes first. Putting the byte first on only one side would misread both fields,
        /// because they differ in width.
        /// </summary>
        protected override bool writing()
        {

            writeInt(totemId);
            writeByte(status);

            return true;
        }

        public override int getId()
        {
            return 528301;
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

            totemId = readInt();
            status = readByte();

            return true;
        }
    }
}
