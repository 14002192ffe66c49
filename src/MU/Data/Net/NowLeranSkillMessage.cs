/*
 * Holds the skill currently being learned and its remaining time as two ints. Both are written and
 * read in that order under message id 107106, and getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class NowLeranSkillMessage : Message
	{
		
		private int _skillModelId;
		
		private int _remainingTime;
		
		/// <summary>
		/// 当前学习的技能
		/// </summary>
		public int skillModelId
		{
			get { return _skillModelId; }
			set { this._skillModelId = value; }
		}
		
		/// <summary>
		/// 剩余时间
		/// </summary>
		public int remainingTime
		{
			get { return _remainingTime; }
			set { this._remainingTime = value; }
		}

		public NowLeranSkillMessage()
		{

		}
		
		protected override bool writing()
		{
			
			// skillModelId goes on the wire before remainingTime, and reading() relies on that
			// same order.
			writeInt(skillModelId);
			
			writeInt(remainingTime);
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 107106;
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
			
			remainingTime = readInt();
			
			return true;
		}
	}
}
