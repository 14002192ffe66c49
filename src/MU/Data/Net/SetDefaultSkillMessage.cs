/*
 * Sends one int skill template number, defaultSkill, under id 107203. writing() and reading() move
 * just that int, and getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class SetDefaultSkillMessage : Message
	{
		
		private int _defaultSkill;
		
		/// <summary>
		/// 要设置默认技能的模版编号
		/// </summary>
		public int defaultSkill
		{
			get { return _defaultSkill; }
			set { this._defaultSkill = value; }
		}

		public SetDefaultSkillMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeInt(defaultSkill);
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 107203;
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
			
			defaultSkill = readInt();
			
			return true;
		}
	}
}
