/*
 * Request with no payload: writing() and reading() move no fields and return true, so the message
 * is identified only by the id 103206 from getId().
 */
namespace MU.Data.Net
{
    /// <summary>取消托管</summary>
    public class ReqAutoEndMessage : Message
    {

        public ReqAutoEndMessage()
        {
        }

        protected override bool writing()
        {
            return true;
        }

        public override int getId()
        {
            return 103206;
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
