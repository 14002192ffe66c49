/*
 * Carries no payload: writing() and reading() move nothing and return true. Only getId(), which
 * returns 107204, tells this message apart, and getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
    public class ReqCompleteMomentMessage : Message
	{

		public ReqCompleteMomentMessage()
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
			return 107204;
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
