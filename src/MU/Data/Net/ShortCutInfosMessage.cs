/*
 * Sends a whole list of ShortCutInfo beans as a short count followed by each bean through
 * writeBean, under id 108101. getQueue() and getServer() return null.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
	 public class ShortCutInfosMessage : Message
	{
		
		private List<ShortCutInfo> _shortcut = new List<ShortCutInfo>();
		
		/// <summary>
		/// 快捷方式
		/// </summary>
		public List<ShortCutInfo> shortcut
		{
			get { return _shortcut; }
			set { this._shortcut = value; }
		}

		public ShortCutInfosMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeShort(shortcut.Count);
			for(int i=0;i<shortcut.Count;i++)
			{
				
				writeBean(shortcut[i]);
			}
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 108101;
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
			
			// Appends to the existing list, which is empty for a new instance, taking exactly as
			// many beans as the count gives.
			int shortcutLen = readShort();
			for(int i = 0; i < shortcutLen; i++)
			{
				shortcut.Add(readBean<ShortCutInfo>());
			}
			
			return true;
		}
	}
}
