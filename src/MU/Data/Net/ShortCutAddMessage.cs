/*
 * Wraps one ShortCutInfo bean under id 108102, with no fields of its own before or after it.
 * writing() hands the bean to writeBean and reading() rebuilds it with readBean<ShortCutInfo>().
 * getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ShortCutAddMessage : Message
	{
		
		private ShortCutInfo _shortcut;
		
		/// <summary>
		/// 快捷方式
		/// </summary>
		public ShortCutInfo shortcut
		{
			get { return _shortcut; }
			set { this._shortcut = value; }
		}

		public ShortCutAddMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeBean(shortcut);
			
			return true;
		}
   		
		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 108102;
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
			
			shortcut = readBean<ShortCutInfo>();
			
			return true;
		}
	}
}
