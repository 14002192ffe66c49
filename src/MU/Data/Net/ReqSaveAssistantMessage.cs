/*
 * Sends a single string, saveString, with writeString and restores it with readString under id
 * 131210. This class does not interpret the string and hands its value to writeString as it
 * stands. getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
    public class ReqSaveAssistantMessage : Message
	{
		
		private String _saveString;
		
		/// <summary>
		/// 保存字符串
		/// </summary>
		public String saveString
		{
			get { return _saveString; }
			set { this._saveString = value; }
		}

		public ReqSaveAssistantMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeString(saveString);
			
			return true;
		}
	   		
		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 131210;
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
			
			saveString = readString();
			
			return true;
		}
	}
}
