/*
 * Message 700240 holding dungeonId, minLev and maxLev as ints and type as a byte, serialized in
 * that order.
 */
namespace MU.Data.Net
{
	public class ReqQuickTeamMessage : Message
	{
		private int _dungeonId;
		private int _minLev;
		private int _maxLev;
		private byte _type;
		
		
		public ReqQuickTeamMessage()
		{
		}

		public int dungeonId
		{
			set
			{
				_dungeonId = value;
			}
			get
			{
				return _dungeonId;
			}
		}

		public int minLev
		{
			set
			{
				_minLev = value;
			}
			get
			{
				return _minLev;
			}
		}

		public int maxLev
		{
			set
			{
				_maxLev = value;
			}
			get
			{
				return _maxLev;
			}
		}

		public byte type
		{
			set
			{
				_type = value;
			}
			get
			{
				return _type;
			}
		}

		protected override bool writing()
		{
			// Field order is the wire contract: three ints then one byte, and reading() assigns
			// them in the same sequence, so swapping minLev and maxLev here would swap them on
			// receipt. No check ties minLev to maxLev; values go out as set.
			writeInt(dungeonId);
			writeInt(minLev);
			writeInt(maxLev);
			writeByte(type);
			return true;
		}

		
		public override int getId()
		{
			return 700240;
		}

		public string getQueue()
		{
			return null;
		}

		public string getServer()
		{
			return null;
		}
		
		protected override bool reading()
		{
			dungeonId = readInt();
			minLev = readInt();
			maxLev = readInt();
			type = readByte();
			
			return true;
		}
	}
}
