/*
 * Request with no fields whose id, 150201, is also what ResRetreatInfoMessage.getId() returns.
 * writing() and reading() move no data and return true.
 */
namespace MU.Data.Net
{
    /// <summary>请求离线经验信息(连接后，第一时间调用)</summary>
    public class ReqRetreatInfoMessage : Message
    {

        public ReqRetreatInfoMessage()
        {
        }

        protected override bool writing()
        {
            return true;
        }

        public override int getId()
        {
            return 150201;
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
