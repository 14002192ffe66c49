/*
 * Transfers one string, param, written with writeString and read with readString under id 511010.
 * This class does not parse its contents, and getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ResAttributeChangeMessage : Message
	{
		
		private String _param;
		
		/// <summary>
		/// 字符串
		/// </summary>
		public String param
		{
			get { return _param; }
			set { this._param = value; }
		}

		public ResAttributeChangeMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeString(param);
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 511010;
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
			
			param = readString();
			
			return true;
		}
	}
}
