/*
 * Sends a single int shortcut number under message id 108202. writing() and reading() handle that
 * one field in matching order, and getQueue() and getServer() return null, so nothing else travels
 * with it.
 */
using System;
namespace MU.Data.Net
{
	 public class RemoveShortCutMessage : Message
	{
		
		private int _shortcutId;
		
		/// <summary>
		/// 快捷编号
		/// </summary>
		public int shortcutId
		{
			get { return _shortcutId; }
			set { this._shortcutId = value; }
		}

		public RemoveShortCutMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeInt(shortcutId);
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 108202;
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
			
			shortcutId = readInt();
			
			return true;
		}
	}
}
