/*
 * Gathering start message with the long playerId, the int taskModelId, the long target and the int
 * needDuration, serialized in that order under id 120111. Compared with
 * ResStartGatherCrystalMessage, taskModelId is inserted after playerId.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 开始采集
	/// </summary>
	public class ResStartGatherMessage:Message
	{
		private long _playerId;
		private int _taskModelId;
		private long _target;
		private int _needDuration;
		public ResStartGatherMessage()
		{
		}
		/// <summary>
		/// 玩家ID
		/// </summary>
		public long playerId{get { return _playerId;} set {_playerId = value;}}
		/// <summary>
		/// 任务模型ID
		/// </summary>
		public int taskModelId{get { return _taskModelId;} set {_taskModelId = value;}}
		/// <summary>
		/// 采集目标
		/// </summary>
		public long target{get { return _target;} set {_target = value;}}
		/// <summary>
		/// 采集时间
		/// </summary>
		public int needDuration{get { return _needDuration;} set {_needDuration = value;}}

		/// <summary>
		/// Longs and ints alternate here, so the write order must stay exactly as reading() expects
		/// it.
		/// </summary>
		protected override bool writing()
		{
			writeLong(playerId);
			writeInt(taskModelId);
			writeLong(target);
			writeInt(needDuration);
			return true;
		}

		public override int getId()
		{
			return 120111;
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
			playerId = readLong();
			taskModelId = readInt();
			target = readLong();
			needDuration = readInt();
			return true;
		}
	}
}
