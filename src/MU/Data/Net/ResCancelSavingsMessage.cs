/*
 * Carries a single long playerId under message id 770004. writing() and reading() move only that
 * value, and getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ResCancelSavingsMessage : Message
	{
		
		private long _playerId;
		
		/// <summary>
		/// playerId
		/// </summary>
		public long playerId
		{
			get { return _playerId; }
			set { this._playerId = value; }
		}

		public ResCancelSavingsMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeLong(playerId);
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 770004;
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
			
			playerId = readLong();
			
			return true;
		}
	}
}
