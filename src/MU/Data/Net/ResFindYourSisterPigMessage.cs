/*
 * A reply with two byte flags, ringPig then eyePig, followed by a count-prefixed list of ints.
 * reading() takes the two bytes, then the count, then that many ints, appending to the list
 * initialised here.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResFindYourSisterPigMessage : Message
	{
		private byte _ringPig;//0 非戒指妹妹 1有戒指妹妹
		private byte _eyePig;//0	不是眼睛妹妹 1眼睛妹妹
		/// <summary>
		/// Starts empty, so a message with no entries writes a zero count and nothing after it.
		/// </summary>
		private List<int> _substitude = new List<int>();

		public ResFindYourSisterPigMessage()
		{
		}
		public byte ringPig
		{
			get
			{
				return _ringPig;
			}
			set
			{
				_ringPig = value;
			}
		}

		public byte eyePig
		{
			get
			{
				return _eyePig;
			}
			set
			{
				_eyePig = value;
			}
		}

		public List<int> substitude
		{
			get
			{
				return _substitude;
			}
			set
			{
				_substitude = value;
			}
		}

		protected override bool writing()
		{
			// The flags are bytes, not bools, so values other than 0 and 1 would pass through
			// unchanged.
			writeByte(ringPig);
			writeByte(eyePig);
			writeShort((short)substitude.Count);
			for (int i=0; i<substitude.Count; i++)
			{
				writeInt(substitude[i]);
			}
			return true;
		}

		public override int getId() { return 736111; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			ringPig = readByte();
			eyePig = readByte();
			int __substitudeLen = readShort();
			for (int i=0; i<__substitudeLen; ++i)
			{
				substitude.Add(readInt());
			}
			return true;
		}
	}
}
