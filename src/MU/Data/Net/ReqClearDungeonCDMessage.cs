/*
 * Wraps a single int, q_dungeonid, as message 700029; writing() sends it and reading() restores
 * it.
 */
namespace MU.Data.Net
{
	public class ReqClearDungeonCDMessage : Message
	{
		private int _q_dungeonid;
		
		
		public ReqClearDungeonCDMessage()
		{
		}

		public int q_dungeonid
		{
			set
			{
				_q_dungeonid = value;
			}
			get
			{
				return _q_dungeonid;
			}
		}

		protected override bool writing()
		{
			// This int is the whole body, so reading() consumes exactly one readInt to match.
			writeInt(q_dungeonid);
			return true;
		}

		
		public override int getId()
		{
			return 700029;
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
			q_dungeonid = readInt();
			
			return true;
		}
	}
}
