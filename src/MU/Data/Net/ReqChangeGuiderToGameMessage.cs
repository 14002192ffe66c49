/*
 * Request carrying a player id and a one-byte guider state, written as a long then a byte and read
 * back in the same order. getId() returns 504300.
 */
namespace MU.Data.Net
{
    /// <summary>切换引导类型</summary>
    public class ReqChangeGuiderToGameMessage : Message
    {
        private long _playerId;
        /// <summary>角色id</summary>
        public long playerId { get { return _playerId; } set { _playerId = value; } }

        /// <summary>
        /// Sent with writeByte, so it fills a single byte slot right after the long playerId. The
        /// class passes any byte value through unchanged.
        /// </summary>
        private byte _guiderState;
        /// <summary>引导状态 0战士 1法师 2道士</summary>
        public byte guiderState { get { return _guiderState; } set { _guiderState = value; } }


        public ReqChangeGuiderToGameMessage()
        {
        }

        protected override bool writing()
        {
            writeLong(playerId);
            writeByte(guiderState);
            return true;
        }

        public override int getId()
        {
            return 504300;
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
            guiderState = readByte();
            return true;
        }
    }
}
