/*
 * Request with no fields. writing() and reading() do nothing but return true, so the id 800010
 * from getId() is all it carries.
 */
namespace MU.Data.Net
{
    public class ReqLadderBuyCountMessage : Message
    {

        public ReqLadderBuyCountMessage()
        {
        }

        protected override bool writing()
        {
            return true;
        }

        public override int getId()
        {
            return 800010;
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
