/*
 * Real-name verification request holding a long playerId and three strings: userId, name and
 * idCard. writing() sends them in that order, reading() reads them back the same way, and getId()
 * returns 103310.
 */
namespace MU.Data.Net
{
    /// <summary>实名验证</summary>
    public class ReqNonageRegisterToWorldMessage : Message
    {
        private long _playerId;
        /// <summary>角色Id</summary>
        public long playerId { get { return _playerId; } set { _playerId = value; } }

        private string _userId;
        /// <summary>玩家Id</summary>
        public string userId { get { return _userId; } set { _userId = value; } }

        private string _name;
        /// <summary>真实姓名</summary>
        public string name { get { return _name; } set { _name = value; } }

        private string _idCard;
        /// <summary>身份证</summary>
        public string idCard { get { return _idCard; } set { _idCard = value; } }


        public ReqNonageRegisterToWorldMessage()
        {
        }

        /// <summary>
        /// The three strings are adjacent, so reordering them on one side would still parse but
        /// would put one string's text into another field. Both methods must change together.
        /// </summary>
        protected override bool writing()
        {
            writeLong(playerId);
            writeString(userId);
            writeString(name);
            writeString(idCard);
            return true;
        }

        public override int getId()
        {
            return 103310;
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
            userId = readString();
            name = readString();
            idCard = readString();
            return true;
        }
    }
}
