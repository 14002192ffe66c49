/*
 * Request with an empty body. writing() and reading() move nothing and return true, so the only
 * thing that identifies it is the id 103217.
 */
namespace MU.Data.Net
{
    /// <summary>转职</summary>
    public class ReqChangeJobMessage : Message
    {

        public ReqChangeJobMessage()
        {
        }

        protected override bool writing()
        {
            return true;
        }

        public override int getId()
        {
            return 103217;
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
