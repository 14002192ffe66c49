/*
 * Message carrying a single long playerId, written with writeLong and read back with readLong.
 * getId provides the fixed identifier for the type.
 */
namespace MU.Data.Net
{
    public class ResMemberLeaveMessage : Message
    {
        private long _playerId;
        public ResMemberLeaveMessage()
        {
        }

        public long playerId
        {
            get
            {
                return _playerId;
            }
            set
            {
                _playerId = value;
            }
        }

        protected override bool writing()
        {
            // Only a long id is sent, not a full MemberInfo bean, so the payload is one long wide.
            writeLong(playerId);
            return true;
        }
        public override int getId()
        {
            return 730344;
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
