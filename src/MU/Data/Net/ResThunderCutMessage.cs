/*
 * Carries one long playerId under message id 525015, written and read as the only field.
 * getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ResThunderCutMessage : Message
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

		public ResThunderCutMessage()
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
			return 525015;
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
