using System;
namespace MU.Data.Net
{
	 /// <summary>
	 /// The removal is identified by grid slot, as in ReqRemoveShortCutMessage, not by the shortcut
	 /// id used in MoveShortCutMessage.
	 /// </summary>
	 public class ShortCutRemoveMessage : Message
	{
		
		private int _shortcutGrid;
		
		/// <summary>
		/// 快捷栏位
		/// </summary>
		public int shortcutGrid
		{
			get { return _shortcutGrid; }
			set { this._shortcutGrid = value; }
		}

		public ShortCutRemoveMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeInt(shortcutGrid);
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 108103;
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
			
			shortcutGrid = readInt();
			
			return true;
		}
	}
}
