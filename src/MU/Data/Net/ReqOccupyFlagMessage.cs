/*
 * Request to start occupying a flag. Its whole payload is the long npcId, written and read as a
 * single field under id 120214.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 开始占领旗帜
	/// </summary>
	public class ReqOccupyFlagMessage:Message
	{
		private long _npcId;
		public ReqOccupyFlagMessage()
		{
		}
		/// <summary>
		/// npc ID
		/// </summary>
		public long npcId{get { return _npcId;} set {_npcId = value;}}

		protected override bool writing()
		{
			writeLong(npcId);
			return true;
		}

		public override int getId()
		{
			return 120214;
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
