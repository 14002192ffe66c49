/*
 * Rename request that puts the long playerId before the new name. writing() sends playerId then
 * newname, reading() takes them in the same order, and getId() returns 103318.
 */
namespace MU.Data.Net
{
    /// <summary>修改角色名</summary>
    public class ReqChangePlayerNameToWorldMessage : Message
    {
        private long _playerId;
        /// <summary>玩家Id</summary>
        public long playerId { get { return _playerId; } set { _playerId = value; } }

        /// <summary>
        /// Unlike in ReqChangePlayerNameMessage, this string is the second field, so the two
        /// messages' payloads are not interchangeable.
        /// </summary>
        private string _newname;
        /// <summary>新名字</summary>
        public string newname { get { return _newname; } set { _newname = value; } }


        public ReqChangePlayerNameToWorldMessage()
        {
        }

        protected override bool writing()
        {
            writeLong(playerId);
            writeString(newname);
            return true;
        }

        public override int getId()
        {
            return 103318;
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
            newname = readString();
            return true;
        }
    }
}
