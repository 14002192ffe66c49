/*
 * Request to start gathering a castle instrument. It carries only the long npcId under id 117008,
 * and writing() and reading() each handle that single field.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 开始采集城堡器械
	/// </summary>
	public class ReqStartGatherCastleInstrumentMessage:Message
	{
		private long _npcId;
		public ReqStartGatherCastleInstrumentMessage()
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
			return 117008;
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
