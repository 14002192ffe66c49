/*
 * Describes moving an existing shortcut to another slot, as a long shortcut number followed by an
 * int target slot. reading() must take the long before the int, mirroring writing(), or both
 * values come out wrong. getId() returns 108203, and the queue and server getters return null.
 */
using System;
namespace MU.Data.Net
{
	 public class MoveShortCutMessage : Message
	{
		
		private long _shortcutId;
		
		private int _shortcutGrid;
		
		/// <summary>
		/// 快捷方式编号
		/// </summary>
		public long shortcutId
		{
			get { return _shortcutId; }
			set { this._shortcutId = value; }
		}
		
		/// <summary>
		/// 目标栏位
		/// </summary>
		public int shortcutGrid
		{
			get { return _shortcutGrid; }
			set { this._shortcutGrid = value; }
		}

		public MoveShortCutMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeLong(shortcutId);
			
			writeInt(shortcutGrid);
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 108203;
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
			
			shortcutId = readLong();
			
			shortcutGrid = readInt();
			
			return true;
		}
	}
}
