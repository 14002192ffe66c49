/*
 * Requests learning a skill, sending a byte type, an int skill template and an int item template.
 * writing() emits byte, int, int and reading() takes the same sequence, so the leading byte's
 * width decides where the two ints are found. getId() returns 107202, and getQueue() and
 * getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ReqStudySkillMessage : Message
	{
		
		private byte _type;
		
		private int _skillModelId;
		
		private int _itemModelId;
		
		/// <summary>
		/// type
		/// </summary>
		public byte type
		{
			get { return _type; }
			set { this._type = value; }
		}
		
		/// <summary>
		/// skillModelId
		/// </summary>
		public int skillModelId
		{
			get { return _skillModelId; }
			set { this._skillModelId = value; }
		}
		
		/// <summary>
		/// itemModelId
		/// </summary>
		public int itemModelId
		{
			get { return _itemModelId; }
			set { this._itemModelId = value; }
		}

		public ReqStudySkillMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeByte(type);

			writeInt(skillModelId);

			writeInt(itemModelId);
			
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
			
			type = readByte();

			skillModelId = readInt();

			itemModelId = readInt();
			
			return true;
		}
	}
}
