/*
 * A request with an empty body and message id 107201. Neither writing() nor reading() touches any
 * data, both return true, and getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
    public class ReqPlayerSkillCDMessage : Message
	{

		public ReqPlayerSkillCDMessage()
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
			return 107201;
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
