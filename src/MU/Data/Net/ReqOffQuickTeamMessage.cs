/*
 * Message 720213 whose body is a single int dungeonId, sent by writeInt and recovered by readInt.
 */
namespace MU.Data.Net
{
	public class ReqOffQuickTeamMessage : Message
	{
		private int _dungeonId;
		
		
		public ReqOffQuickTeamMessage()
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
			// Sole field, so the body is exactly one int long.
			writeInt(dungeonId);
			return true;
		}

		
		public override int getId()
		{
			return 720213;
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
