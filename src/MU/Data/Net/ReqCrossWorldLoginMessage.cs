/*
 * Packs a user id, a player id and a password string into a message. writing and reading handle
 * them in that same order: two longs, then a string. getId reports a fixed int for this class, and
 * getQueue and getServer return null.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///跨服登录
    ///
    ///@version generate
    ///
    ///</summary>
    public class ReqCrossWorldLoginMessage : Message
    {
        private long _userId;
        private long _playerId;
        private string _password;

        public ReqCrossWorldLoginMessage()
        {
        }

        public long userId
        {
            get
            {
                return this._userId;
            }
            set
            {
                this._userId = value;
            }
        }

        public long playerId
        {
            get
            {
                return this._playerId;
            }
            set
            {
                this._playerId = value;
            }
        }

        public string password
        {
            get
            {
                return this._password;
            }
            set
            {
                this._password = value;
            }
        }

        /// <summary>
        /// The two longs have the same width. If userId and playerId were swapped on only one side,
        /// the message would still parse without error, but the two values would be exchanged.
        /// </summary>
        protected override bool writing()
        {

            writeLong(userId);
            writeLong(playerId);
            writeString(password);

            return true;
        }

        public override int getId()
        {
            return 800013;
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

            // Must mirror writing exactly: long, long, then string.
            userId = readLong();
            playerId = readLong();
            password = readString();

            return true;
        }
    }
}
