/*
 * Holds a player's long id and an int skill template. The wire order is long then int, the reverse
 * of ReqSavingsMessage's int-then-long, so each class must keep its own order in both writing()
 * and reading(). getId() returns 770003, and getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ResSavingsMessage : Message
	{
		
		private long _playerId;
		
		private int _skillModelId;
		
		/// <summary>
		/// playerId
		/// </summary>
		public long playerId
		{
			get { return _playerId; }
			set { this._playerId = value; }
		}
		
		/// <summary>
		/// skillModelId
		/// </summary>
		public int skillModelId
		{
			get { return _skillModelId; }
			set { this._skillModelId = value; }
		}

		public ResSavingsMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeLong(playerId);
			
			writeInt(skillModelId);
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 770003;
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
			
			skillModelId = readInt();
			
			return true;
		}
	}
}
