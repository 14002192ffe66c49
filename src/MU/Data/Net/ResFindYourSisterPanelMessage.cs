/*
 * A reply of six small fields mixing bools and bytes. The bools go through writeBool/readBool and
 * the three counters through writeByte/readByte. There are no lists and no nested beans, so the
 * message is a flat fixed-order record.
 */
using System;

namespace MU.Data.Net
{
	public class ResFindYourSisterPanelMessage : Message
	{
		private bool _openToday; // ;//	Bool	是否为活动当天
		private bool _open; // Boolean 活动是否开启
		/// <summary>
		/// The three counters are bytes, so each ranges from 0 to 255.
		/// </summary>
		private byte _leftTimes; // Byte 剩余次数
		private byte _total; // Byte 总次数
		private byte _normal; // Byte 普通寻找总资格
		private bool _firstTime; // 第一次进入
		public ResFindYourSisterPanelMessage()
		{
		}
		public bool openToday
		{
			get
			{
				return _openToday;
			}
			set
			{
				_openToday = value;
			}
		}

		public bool open
		{
			get
			{
				return _open;
			}
			set
			{
				_open = value;
			}
		}

		public byte leftTimes
		{
			get
			{
				return _leftTimes;
			}
			set
			{
				_leftTimes = value;
			}
		}

		public byte total
		{
			get
			{
				return _total;
			}
			set
			{
				_total = value;
			}
		}

		public byte normal
		{
			get
			{
				return _normal;
			}
			set
			{
				_normal = value;
			}
		}

		public bool firstTime
		{
			get
			{
				return _firstTime;
			}
			set
			{
				_firstTime = value;
			}
		}

		/// <summary>
		/// The order is bool, bool, byte, byte, byte, bool. reading() mirrors it exactly, so
		/// inserting a field means changing both methods at the same position.
		/// </summary>
		protected override bool writing()
		{
			writeBool(openToday);
			writeBool(open);
			writeByte(leftTimes);
			writeByte(total);
			writeByte(normal);
			writeBool(firstTime);
			return true;
		}

		public override int getId() { return 736100; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			openToday = readBool();
			open = readBool();
			leftTimes = readByte();
			total = readByte();
			normal = readByte();
			firstTime = readBool();
			return true;
		}
	}
}
