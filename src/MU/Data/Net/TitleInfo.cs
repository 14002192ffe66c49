/*
 * Holds a title id, a forever byte and a time int, and writes and reads them in that order through
 * the Bean helpers. ResGetTitleMessage and ResTitleInfoMessage nest it with writeBean and
 * readBean.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///称号信息
    ///
    ///@version generate
    ///
    ///</summary>
    public class TitleInfo : Bean
    {
        ///<summary>
        ///称号 modelId
        ///</summary>
        private int _id;
        ///<summary>
        ///1 永久,0 时间
        ///</summary>
        private byte _forever;
        /// <summary>
        /// time is always written and read, whatever forever holds, so the layout stays fixed at
        /// int, byte, int.
        /// </summary>
        private int _time;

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

        public byte forever
        {
            get
            {
                return this._forever;
            }
            set
            {
                this._forever = value;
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
        /// If the order changed on only one side, every title in ResTitleInfoMessage's list would
        /// be misread from that point on.
        /// </summary>
        protected override bool writing()
        {

            writeInt(id);
            writeByte(forever);
            writeInt(time);

            return true;
        }

        protected override bool reading()
        {

            id = readInt();
            forever = readByte();
            time = readInt();

            return true;
        }
    }
}
