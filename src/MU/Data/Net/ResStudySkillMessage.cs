/*
 * Reports the outcome of a skill study as a single byte status under id 770006. writing() and
 * reading() handle only that byte, and getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ResStudySkillMessage : Message
	{
		
		private byte _status;
		
		/// <summary>
		/// status
		/// </summary>
		public byte status
		{
			get { return _status; }
			set { this._status = value; }
		}

		public ResStudySkillMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeByte(status);
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 770006;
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
			
			status = readByte();
			
			return true;
		}
	}
}
