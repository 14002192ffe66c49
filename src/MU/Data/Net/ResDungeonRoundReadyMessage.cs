/*
 * Message 700067 with three ints, endRound, readyStartRound and endTime, serialized and parsed in
 * that fixed order.
 */
namespace MU.Data.Net
{
	public class ResDungeonRoundReadyMessage : Message
	{
		private int _endRound;
		private int _readyStartRound;
		private int _endTime;
		
		
		public ResDungeonRoundReadyMessage()
		{
		}

		public int endRound
		{
			set
			{
				_endRound = value;
			}
			get
			{
				return _endRound;
			}
		}

		public int readyStartRound
		{
			set
			{
				_readyStartRound = value;
			}
			get
			{
				return _readyStartRound;
			}
		}

		public int endTime
		{
			set
			{
				_endTime = value;
			}
			get
			{
				return _endTime;
			}
		}

		protected override bool writing()
		{
			// All three fields are ints, so only position tells them apart: a body of 5, 2, 900
			// reads back as endRound 5, readyStartRound 2, endTime 900.
			writeInt(endRound);
			writeInt(readyStartRound);
			writeInt(endTime);
			return true;
		}

		
		public override int getId()
		{
			return 700067;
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
			endRound = readInt();
			readyStartRound = readInt();
			endTime = readInt();
			
			return true;
		}
	}
}
