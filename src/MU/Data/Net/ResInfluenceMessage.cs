/*
 * Holds a skill template number and a time value as two ints. They are written and read as
 * skillModelId then time under id 770002, and getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ResInfluenceMessage : Message
	{
		
		private int _skillModelId;
		
		/// <summary>
		/// This class does not fix the units of _time; it passes the value through as a plain int.
		/// </summary>
		private int _time;
		
		/// <summary>
		/// skillModelId
		/// </summary>
		public int skillModelId
		{
			get { return _skillModelId; }
			set { this._skillModelId = value; }
		}
		
		/// <summary>
		/// time
		/// </summary>
		public int time
		{
			get { return _time; }
			set { this._time = value; }
		}

		public ResInfluenceMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeInt(skillModelId);

			writeInt(time);
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 770002;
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

			time = readInt();
			
			return true;
		}
	}
}
