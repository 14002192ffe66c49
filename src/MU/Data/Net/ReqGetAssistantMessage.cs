/*
 * A request with no payload and id 131208. writing() and reading() transfer no fields and return
 * true, and getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
    public class ReqGetAssistantMessage : Message
	{

		public ReqGetAssistantMessage()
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
			return 131208;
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
