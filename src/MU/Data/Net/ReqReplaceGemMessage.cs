/*
 * A request naming two equipment ids as longs, followed by the one-byte isAgree flag. All three
 * are written and read in that order.
 */
using System;

namespace MU.Data.Net
{
	public class ReqReplaceGemMessage : Message
	{
		private long _equipId1;
		private long _equipId2;
		private byte _isAgree; // Boolean 替换的宝石，级别不同时：false：替换后，被拔下的宝石销毁；true：替换后，被拔下的宝石不会销毁，而是放到背包（如果满了就直接发邮件）；等级相同时：默认false；
		public ReqReplaceGemMessage()
		{
		}
		public long equipId1
		{
			get
			{
				return _equipId1;
			}
			set
			{
				_equipId1 = value;
			}
		}

		public long equipId2
		{
			get
			{
				return _equipId2;
			}
			set
			{
				_equipId2 = value;
			}
		}

		public byte isAgree
		{
			get
			{
				return _isAgree;
			}
			set
			{
				_isAgree = value;
			}
		}

		/// <summary>
		/// isAgree goes out through writeByte, so the true/false choice described on the field
		/// travels as a numeric byte set by the caller.
		/// </summary>
		protected override bool writing()
		{
			writeLong(equipId1);
			writeLong(equipId2);
			writeByte(isAgree);
			return true;
		}

		public override int getId() { return 720204; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			equipId1 = readLong();
			equipId2 = readLong();
			isAgree = readByte();
			return true;
		}
	}
}
