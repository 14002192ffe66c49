/*
 * Sends one int slot number, gridId, under message id 108202. writing() and reading() handle only
 * that field, and getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ReqRemoveShortCutMessage : Message
	{
		
		private int _gridId;
		
		/// <summary>
		/// 快捷栏位
		/// </summary>
		public int gridId
		{
			get { return _gridId; }
			set { this._gridId = value; }
		}

		public ReqRemoveShortCutMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeInt(gridId);
			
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
			
			gridId = readInt();
			
			return true;
		}
	}
}
