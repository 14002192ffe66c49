/*
 * Carries a position byte then a totem id int, written and read in that order. This is the same
 * byte-then-int layout ReqTotemUnloadMessage uses. getId reports a fixed int for this class.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///返回图腾卸载
    ///
    ///@version generate
    ///</summary>
    public class ResTotemUnloadMessage : Message
    {
        ///<summary>
        ///位置
        ///</summary>
        private byte _position;
        ///<summary>
        ///图腾ID
        ///</summary>
        private int _totemId;

        public ResTotemUnloadMessage()
        {
        }

        public byte position
        {
            get
            {
                return this._position;
            }
            set
            {
                this._position = value;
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
        /// The byte is first here, unlike the action messages, which put the int first. If the
        /// order changed on only one side, both fields would be misaligned.
        /// </summary>
        protected override bool writing()
        {

            writeByte(position);
            writeInt(totemId);

            return true;
        }

        public override int getId()
        {
            return 528315;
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

            position = readByte();
            totemId = readInt();

            return true;
        }
    }
}
