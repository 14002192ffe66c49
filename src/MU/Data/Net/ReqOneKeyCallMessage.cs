
/*
 * Request message with no body. writing and reading both return true without touching the stream,
 * so only its id, 118212, tells it apart.
 */
namespace MU.Data.Net
{  
    public class ReqOneKeyCallMessage : Message
    {
        protected override bool writing()
        {
            return true;
        }

		public override int getId()
		{
		    return 118212;
		}

		public string getQueue() {
		    return null;
		}

		public string getServer() {
		    return null;
		}

		protected override bool reading()
		{
		    return true;
		}
    }
}
