/*
 * Sends a title id and a time value, both ints, in that order, and reads them back the same way.
 * getId reports a fixed int for this class.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///推送称号更新信息
    ///
    ///
    ///@version generate
    ///</summary>
    public class ResTitleTimeUpdateMessage : Message
    {
        ///<summary>
        ///称号 id
        ///</summary>
        private int _id;
        ///<summary>
        ///有效时间剩余
        ///</summary>
        private int _time;

        public ResTitleTimeUpdateMessage()
        {
        }

        public int id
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

        public int time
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
        /// Both fields have the same width. If they were swapped on only one side, the payload
        /// would still decode without error, but id and time would be exchanged.
        /// </summary>
        protected override bool writing()
        {

            writeInt(id);
            writeInt(time);

            return true;
        }

        public override int getId()
        {
            return 529212;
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

            // Must follow writing's order: id first, then time.
            id = readInt();
            time = readInt();

            return true;
        }
    }
}
