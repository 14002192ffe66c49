/*
 * Carries no fields: writing() and reading() only return true. The message is told apart only by
 * its id 105205 from getId(), and getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
    public class ReqRebuyListMessage : Message
	{

		public ReqRebuyListMessage()
		{

		}
		
		protected override bool writing()
		{
			
			return true;
		}
        /// <summary>
        /// 获取消息ID
        /// </summary>  
        public override int getId()
		{
			return 105205;
		}

        public String getQueue()
        {
            return null;
        }

        public String getServer()
        {
            return null;
        }
		
		protected override bool reading()
		{
			
			return true;
		}
	}
}
