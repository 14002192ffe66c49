/*
 * Request with an empty body: no field is written or read and both methods return true, so
 * getId()'s 55002 is the message's whole identity.
 */
namespace MU.Data.Net
{
    /// <summary> 角色收藏修改</summary>
    public class ReqCollectionRewardMessage : Message
    {

        public ReqCollectionRewardMessage()
        {
        }

        protected override bool writing()
        {
            return true;
        }

        public override int getId()
        {
            return 55002;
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
