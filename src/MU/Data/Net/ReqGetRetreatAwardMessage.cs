/*
 * Request with a single int, getType, sent by writing() and read by reading(). getId() returns
 * 150202, one above ReqRetreatInfoMessage's 150201.
 */
namespace MU.Data.Net
{
    /// <summary>领取挂机奖励,只有离线挂机可领取</summary>
    public class ReqGetRetreatAwardMessage : Message
    {
        /// <summary>
        /// Sent as an int even though the existing comment lists only two codes.
        /// </summary>
        private int _getType;
        /// <summary>领取类型 1离线普领 2离线双倍领</summary>
        public int getType { get { return _getType; } set { _getType = value; } }


        public ReqGetRetreatAwardMessage()
        {
        }

        protected override bool writing()
        {
            writeInt(getType);
            return true;
        }

        public override int getId()
        {
            return 150202;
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
            getType = readInt();
            return true;
        }
    }
}
