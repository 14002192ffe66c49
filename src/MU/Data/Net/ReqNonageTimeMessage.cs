/*
 * Request with an empty body: writing() and reading() return true without touching any field, so
 * getId()'s 103207 is the whole message.
 */
namespace MU.Data.Net
{
    /// <summary>防沉迷验证</summary>
    public class ReqNonageTimeMessage : Message
    {

        public ReqNonageTimeMessage()
        {
        }

        protected override bool writing()
        {
            return true;
        }

        public override int getId()
        {
            return 103207;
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
            return true;
        }
    }
}
