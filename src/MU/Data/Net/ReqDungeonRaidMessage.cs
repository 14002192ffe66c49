/*
 * Message 700257 holding two ints, dungeonId then bossCount, serialized and parsed in that fixed
 * order.
 */
namespace MU.Data.Net
{
	public class ReqDungeonRaidMessage : Message
	{
		private int _dungeonId;
		private int _bossCount;
		
		
		public ReqDungeonRaidMessage()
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

		public int bossCount
		{
			set
			{
				_bossCount = value;
			}
			get
			{
				return _bossCount;
			}
		}

		protected override bool writing()
		{
			// Order matters: reading() takes the first int as dungeonId and the second as
			// bossCount, so swapping these writes would swap the values on receipt.
			writeInt(dungeonId);
			writeInt(bossCount);
			return true;
		}

		
		public override int getId()
		{
			return 700257;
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
			bossCount = readInt();
			
			return true;
		}
	}
}
