/*
 * Request to start gathering with a long npcId and an int taskModelId, serialized in that order
 * under id 120211.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 开始采集
	/// </summary>
	public class ReqStartGatherMessage:Message
	{
		private long _npcId;
		private int _taskModelId;
		public ReqStartGatherMessage()
		{
		}
		/// <summary>
		/// NPC ID
		/// </summary>
		public long npcId{get { return _npcId;} set {_npcId = value;}}
		/// <summary>
		/// 任务模型ID
		/// </summary>
		public int taskModelId{get { return _taskModelId;} set {_taskModelId = value;}}

		/// <summary>
		/// npcId must precede taskModelId, because reading() takes the long first and the int after
		/// it.
		/// </summary>
		protected override bool writing()
		{
			writeLong(npcId);
			writeInt(taskModelId);
			return true;
		}

		public override int getId()
		{
			return 120211;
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
			taskModelId = readInt();
			return true;
		}
	}
}
