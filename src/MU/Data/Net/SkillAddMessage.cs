/*
 * Adds a skill, sending a byte type followed by a SkillInfo bean. writing() sends the byte and
 * then the bean through writeBean, and reading() takes the byte before readBean<SkillInfo>(). The
 * message id is 107102, and getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class SkillAddMessage : Message
	{
		
		private byte _type;
		
		private SkillInfo _skill;
		
		/// <summary>
		/// 类型
		/// </summary>
		public byte type
		{
			get { return _type; }
			set { this._type = value; }
		}
		
		/// <summary>
		/// 技能数据
		/// </summary>
		public SkillInfo skill
		{
			get { return _skill; }
			set { this._skill = value; }
		}

		public SkillAddMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeByte(type);
			
			writeBean(skill);
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 107102;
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
			
			type = readByte();

			skill = readBean<SkillInfo>();
			
			return true;
		}
	}
}
