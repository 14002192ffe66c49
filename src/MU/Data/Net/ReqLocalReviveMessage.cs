/*
 * Request with no fields: both serialization methods return true without touching the stream, and
 * getId() supplies 103202 as its only content.
 */
namespace MU.Data.Net
{
    public class ReqLocalReviveMessage : Message
    {

        public ReqLocalReviveMessage()
        {
        }

        protected override bool writing()
        {
            return true;
        }

        public override int getId()
        {
            return 103202;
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
