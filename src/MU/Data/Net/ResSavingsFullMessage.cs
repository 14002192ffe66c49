/*
 * Carries a single long playerId under message id 770008, and writing() and reading() move only
 * that value. getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ResSavingsFullMessage : Message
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

		public ResSavingsFullMessage()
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
			return 770008;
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
