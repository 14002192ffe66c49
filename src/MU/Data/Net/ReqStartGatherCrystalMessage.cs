/*
 * Request to start gathering a crystal. It carries only the long npcId under id 120215, and
 * writing() and reading() each handle that single field.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 开始采集晶石
	/// </summary>
	public class ReqStartGatherCrystalMessage:Message
	{
		private long _npcId;
		public ReqStartGatherCrystalMessage()
		{
		}
		/// <summary>
		/// NPC ID
		/// </summary>
		public long npcId{get { return _npcId;} set {_npcId = value;}}

		protected override bool writing()
		{
			writeLong(npcId);
			return true;
		}

		public override int getId()
		{
			return 120215;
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
