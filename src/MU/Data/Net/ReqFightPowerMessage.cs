/*
 * Request whose only payload is the long playerId, sent by writing() and recovered by reading()
 * with one call each. getId() returns 103224.
 */
namespace MU.Data.Net
{
    /// <summary>请求战力信息</summary>
    public class ReqFightPowerMessage : Message
    {
        private long _playerId;
        /// <summary>角色id</summary>
        public long playerId { get { return _playerId; } set { _playerId = value; } }


        public ReqFightPowerMessage()
        {
        }

        protected override bool writing()
        {
            // A zero playerId is sent like any other value; this class does not check it.
            writeLong(playerId);
            return true;
        }

        public override int getId()
        {
            return 103224;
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
            playerId = readLong();
            return true;
        }
    }
}
