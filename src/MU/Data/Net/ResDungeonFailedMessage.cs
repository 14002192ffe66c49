/*
 * Message 700065 carrying a single int dungeonId, serialized with writeInt and parsed with
 * readInt.
 */
namespace MU.Data.Net
{
	public class ResDungeonFailedMessage : Message
	{
		private int _dungeonId;
		
		
		public ResDungeonFailedMessage()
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

		protected override bool writing()
		{
			// The whole body is this one int, so reading() takes exactly one readInt.
			writeInt(dungeonId);
			return true;
		}

		
		public override int getId()
		{
			return 700065;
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
			
			return true;
		}
	}
}
