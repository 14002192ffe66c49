/*
 * Message carrying only a long npcId under id 115000, and writing() and reading() each handle that
 * single field.
 */
namespace MU.Data.Net
{
	public class ReqStartGatherMineMessage:Message
	{
		private long _npcId;
		public ReqStartGatherMineMessage()
		{
		}

		public long npcId{get { return _npcId;} set {_npcId = value;}}

		protected override bool writing()
		{
			writeLong(npcId);
			return true;
		}

		public override int getId()
		{
			return 115000;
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
			npcId = readLong();
			return true;
		}
	}
}
