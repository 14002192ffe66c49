/*
 * Request with no body, so writing() and reading() only return true. The id 529215 from getId() is
 * all that tells it apart.
 */
namespace MU.Data.Net
{
    /// <summary>领取完善信息有礼</summary>
    public class ReqCollectImproveRewardMessage : Message
    {

        public ReqCollectImproveRewardMessage()
        {
        }

        protected override bool writing()
        {
            return true;
        }

        public override int getId()
        {
            return 529215;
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
