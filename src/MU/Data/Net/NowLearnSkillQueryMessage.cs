/*
 * Has no body: writing() and reading() move no fields and only return true. The message is told
 * apart only by getId(), which returns 107205, and getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
    public class NowLearnSkillQueryMessage : Message
    {

        public NowLearnSkillQueryMessage()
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
			return 107205;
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
