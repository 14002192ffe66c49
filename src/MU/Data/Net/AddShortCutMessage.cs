/*
 * Carries a request to add a shortcut, made of four fields: a type, a source number, a source
 * template number and a grid slot. writing() emits them as int, long, int, int, and reading()
 * takes them back in the same order. The two methods must change together, or every field after a
 * change is misread. getId() returns the fixed message number 108201, and getQueue() and
 * getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class AddShortCutMessage : Message
	{
		
		private int _shortcutType;
		
		private long _shortcutSource;
		
		private int _shortcutSourceModel;
		
		private int _shortcutGrid;
		
		/// <summary>
		/// 快捷方式类型
		/// </summary>
		public int shortcutType
		{
			get { return _shortcutType; }
			set { this._shortcutType = value; }
		}
		
		/// <summary>
		/// 资源编号
		/// </summary>
		public long shortcutSource
		{
			get { return _shortcutSource; }
			set { this._shortcutSource = value; }
		}
		
		/// <summary>
		/// 资源模版编号
		/// </summary>
		public int shortcutSourceModel
		{
			get { return _shortcutSourceModel; }
			set { this._shortcutSourceModel = value; }
		}
		
		/// <summary>
		/// 快捷栏位置
		/// </summary>
		public int shortcutGrid
		{
			get { return _shortcutGrid; }
			set { this._shortcutGrid = value; }
		}

		public AddShortCutMessage()
		{

		}
		
		protected override bool writing()
		{
			
			// The order of these four calls is the wire layout, and shortcutSource is the only
			// long among them.
			writeInt(shortcutType);
			
			writeLong(shortcutSource);
			
			writeInt(shortcutSourceModel);
			
			writeInt(shortcutGrid);
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 108201;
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
			
			shortcutType = readInt();
			
			shortcutSource = readLong();
			
			shortcutSourceModel = readInt();
			
			shortcutGrid = readInt();
			
			return true;
		}
	}
}
