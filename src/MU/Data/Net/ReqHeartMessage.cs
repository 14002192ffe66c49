/*
 * Sends one long time field. writing emits it with writeLong and reading restores it with
 * readLong. getId reports a fixed int for this class.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///心跳包
    ///</summary>
    public class ReqHeartMessage : Message
    {
        /// <summary>
        /// The constructor sits above the field in the source, but that order has no effect on the
        /// bytes. Only the write and read calls fix the layout.
        /// </summary>
        public ReqHeartMessage()
        {
        }

        ///<summary>
        ///客户端发送的本地时间戳
        ///</summary>
        private long _time;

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

        /// <summary>
        /// A time left unset goes out as 0, the default for a long.
        /// </summary>
        protected override bool writing()
        {

            writeLong(time);

            return true;
        }

        public override int getId()
        {
            return 100206;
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
