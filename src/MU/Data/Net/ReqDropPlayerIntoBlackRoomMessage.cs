/*
 * Request carrying a long player id and a one-byte drop flag, written and read in that order.
 * getId() returns 505301.
 */
namespace MU.Data.Net
{
    /// <summary>提升角色到小黑屋登陆房间</summary>
    public class ReqDropPlayerIntoBlackRoomMessage : Message
    {
        private long _playerId;
        /// <summary>角色Id</summary>
        public long playerId { get { return _playerId; } set { _playerId = value; } }

        /// <summary>
        /// The existing comment gives meanings for 0 and 1 only. As a byte, the field carries any
        /// value from 0 to 255 unchanged, so this class does not limit it to those two.
        /// </summary>
        private byte _drop;
        /// <summary>放至小黑屋(0表示，把禁止登陆小黑屋的玩家放到小黑屋;1表示解除所有小黑屋场景的限制)</summary>
        public byte drop { get { return _drop; } set { _drop = value; } }


        public ReqDropPlayerIntoBlackRoomMessage()
        {
        }

        protected override bool writing()
        {
            writeLong(playerId);
            writeByte(drop);
            return true;
        }

        public override int getId()
        {
            return 505301;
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
            drop = readByte();
            return true;
        }
    }
}
