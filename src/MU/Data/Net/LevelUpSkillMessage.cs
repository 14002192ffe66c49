/*
 * Wraps one skill template number as a message. writing() sends it as a single int and reading()
 * restores it. getId() returns 107202, while getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class LevelUpSkillMessage : Message
	{
		
		private int _skillModelId;
		
		/// <summary>
		/// 技能模版编号
		/// </summary>
		public int skillModelId
		{
			get { return _skillModelId; }
			set { this._skillModelId = value; }
		}

		public LevelUpSkillMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeInt(skillModelId);
			
			return true;
		}
   		
		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 107202;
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
			
			return true;
		}
	}
}
