/*
 * Response with a long player id and a bool success flag, written with writeLong then writeBool
 * and read back in that order. getId() returns 120115, two above ResStopGatherMessage's 120113.
 */
namespace MU.Data.Net
{
    /// <summary>返回停止占领</summary>
    public class ResStopOccupyMessage : Message
    {
        private long _playerId;
        /// <summary>角色ID</summary>
        public long playerId { get { return _playerId; } set { _playerId = value; } }

        /// <summary>
        /// Exchanged through writeBool and readBool rather than as a byte, unlike the stop-gather
        /// reply.
        /// </summary>
        private bool _success;
        /// <summary>成功与否 true成功   false失败</summary>
        public bool success { get { return _success; } set { _success = value; } }


        public ResStopOccupyMessage()
        {
        }

        protected override bool writing()
        {
            writeLong(playerId);
            writeBool(success);
            return true;
        }

        public override int getId()
        {
            return 120115;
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
            success = readBool();
            return true;
        }
    }
}
