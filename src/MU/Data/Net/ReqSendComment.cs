/*
 * Carries a player id, an int type and a free-text comment. writing sends the two fixed-size
 * values first and the string last, and reading restores them in exactly that order. getId returns
 * this message's constant, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
    public class ReqSendComment : Message
    {
        // ---------------------------------------
        private long _playerId;
        private int _type;
        private string _comment;

        //----------------------------------------
        public ReqSendComment()
        {

        }

        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            writeLong(playerId);
            writeInt(type);
            // The variable-length string goes last, after the two fixed-size fields, and reading
            // also restores it last. Moving it earlier would require the same move in reading.
            writeString(comment);
            return true;
        }

        public override int getId()
        {	//139501
            return 139501;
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
            type = readInt();
            comment = readString();
            return true;
        }
    }
}
