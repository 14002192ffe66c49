/*
 * Wraps one long time value, written with writeLong and read with readLong. ReqHeartMessage has
 * the same layout, so only the int from getId tells the two apart.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///查看网络状况
    ///
    ///@version generate
    ///</summary>
    public class ReqNetInfoMessage : Message
    {
        /// <summary>
        /// Stays 0 if it is not set before writing.
        /// </summary>
        private long _time;

        public ReqNetInfoMessage()
        {
        }

        public long time
        {
            get
            {
                return this._time;
            }
            set
            {
                this._time = value;
            }
        }

        protected override bool writing()
        {

            writeLong(time);

            return true;
        }

        public override int getId()
        {
            return 100207;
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

            time = readLong();

            return true;
        }
    }
}
