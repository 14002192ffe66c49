/*
 * Holds one int count, written with writeInt and read with readInt. getId reports a fixed int for
 * this class.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///扩展图腾数量
    ///</summary>
    public class ResExtendTotemCountMessage : Message
    {
        ///<summary>
        ///扩展图腾数量
        ///</summary>
        private int _extendCount;

        public ResExtendTotemCountMessage()
        {
        }

        /// <summary>
        /// Reads as 0 until it is set or decoded.
        /// </summary>
        public int extendCount
        {
            get
            {
                return this._extendCount;
            }
            set
            {
                this._extendCount = value;
            }
        }

        /// <summary>
        /// The body is just this one int.
        /// </summary>
        protected override bool writing()
        {

            writeInt(extendCount);

            return true;
        }

        public override int getId()
        {
            return 528317;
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

            extendCount = readInt();

            return true;
        }
    }
}
