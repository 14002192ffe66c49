/*
 * Returns a stored string, saveString, as the single field of message 131209. writeString sends it
 * and readString restores it, which is the same one-string layout that ReqSaveAssistantMessage
 * uses under its own id. getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
    public class ResGetAssistantMessage : Message
	{
		
		private String _saveString;
		
		/// <summary>
		/// 外挂数据
		/// </summary>
		public String saveString
		{
			get { return _saveString; }
			set { this._saveString = value; }
		}

		public ResGetAssistantMessage()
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
			return 131209;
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
