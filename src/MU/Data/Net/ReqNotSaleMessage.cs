/*
 * Sends one sale entry number, sellId, as an int under id 105203. reading() restores it from that
 * same single int, and the queue and server getters return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ReqNotSaleMessage : Message
	{
		
		private int _sellId;
		
		/// <summary>
		/// sellId
		/// </summary>
		public int sellId
		{
			get { return _sellId; }
			set { this._sellId = value; }
		}

		public ReqNotSaleMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeInt(sellId);
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 105203;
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
			
			sellId = readInt();
			
			return true;
		}
	}
}
