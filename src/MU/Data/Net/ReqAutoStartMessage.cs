/*
 * Request with no fields whose only content is its id, 103205. writing() and reading() touch no
 * stream data, and the id is one below ReqAutoEndMessage's 103206.
 */
namespace MU.Data.Net
{
    /// <summary>托管开始（进入游戏主场景到攻击对方的时间范围）</summary>
    public class ReqAutoStartMessage : Message
    {

        public ReqAutoStartMessage()
        {
        }

        protected override bool writing()
        {
            return true;
        }

        public override int getId()
        {
            return 103205;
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
