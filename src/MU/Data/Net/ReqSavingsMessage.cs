/*
 * Pairs a skill template number with a target id. writing() sends the int skillModelId and then
 * the long targetId. reading() must take them in the same int-then-long order, or both values are
 * misread. getId() returns 770201, and getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ReqSavingsMessage : Message
	{
		
		private int _skillModelId;
		
		private long _targetId;
		
		/// <summary>
		/// skillModelId
		/// </summary>
		public int skillModelId
		{
			get { return _skillModelId; }
			set { this._skillModelId = value; }
		}
		
		/// <summary>
		/// targetId
		/// </summary>
		public long targetId
		{
			get { return _targetId; }
			set { this._targetId = value; }
		}

		public ReqSavingsMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeInt(skillModelId);

			writeLong(targetId);
			
			return true;
		}
   		
		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 770201;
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
			
			skillModelId = readInt();

			targetId = readLong();
			
			return true;
		}
	}
}
