/*
 * Request whose only payload is the new name string, written by writing() and read back by
 * reading(). getId() returns 103212; the world-bound variant uses 103318 and also carries a player
 * id.
 */
namespace MU.Data.Net
{
    /// <summary>改名</summary>
    public class ReqChangePlayerNameMessage : Message
    {
        private string _newname;
        /// <summary>新角色名</summary>
        public string newname { get { return _newname; } set { _newname = value; } }


        public ReqChangePlayerNameMessage()
        {
        }

        protected override bool writing()
        {
            writeString(newname);
            return true;
        }

        public override int getId()
        {
            return 103212;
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
            newname = readString();
            return true;
        }
    }
}
