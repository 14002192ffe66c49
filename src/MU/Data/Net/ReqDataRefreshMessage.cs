/*
 * Request carrying one byte, timeFlag, which writing() sends and reading() reads back. getId()
 * returns 103216.
 */
namespace MU.Data.Net
{
    /// <summary>数据刷新</summary>
    public class ReqDataRefreshMessage : Message
    {
        /// <summary>
        /// A byte slot easily fits the four codes listed in the existing comment, and this class
        /// passes any byte value through unchanged.
        /// </summary>
        private byte _timeFlag;
        /// <summary>时间标志 0:清零日数据 1:清零周数据 2:清零月 3:清零年</summary>
        public byte timeFlag { get { return _timeFlag; } set { _timeFlag = value; } }


        public ReqDataRefreshMessage()
        {
        }

        protected override bool writing()
        {
            writeByte(timeFlag);
            return true;
        }

        public override int getId()
        {
            return 103216;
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
            timeFlag = readByte();
            return true;
        }
    }
}
