/*
 * Crystal gathering stop result with the long playerId, the int taskModelId and a byte success
 * flag, written and read in that order under id 120121.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 停止采集晶石
	/// </summary>
	public class ResStopGatherCrystalMessage:Message
	{
		private long _playerId;
		private int _taskModelId;
		private byte _success;
		public ResStopGatherCrystalMessage()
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
		/// 结果0-失败，1-成功
		/// </summary>
		public byte success{get { return _success;} set {_success = value;}}

		protected override bool writing()
		{
			writeLong(playerId);
			writeInt(taskModelId);
			// success is sent as one raw byte, and writing() and reading() pass any byte value
			// through without checking it.
			writeByte(success);
			return true;
		}

		public override int getId()
		{
			return 120121;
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
			success = readByte();
			return true;
		}
	}
}
