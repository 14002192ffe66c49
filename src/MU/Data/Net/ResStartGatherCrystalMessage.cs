/*
 * Crystal gathering start message with the long playerId, the long target id and the int
 * needDuration, under id 120117. writing() and reading() share that order.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 开始采集晶石
	/// </summary>
	public class ResStartGatherCrystalMessage:Message
	{
		private long _playerId;
		private long _target;
		private int _needDuration;
		public ResStartGatherCrystalMessage()
		{
		}
		/// <summary>
		/// 玩家ID
		/// </summary>
		public long playerId{get { return _playerId;} set {_playerId = value;}}
		/// <summary>
		/// 目标ID
		/// </summary>
		public long target{get { return _target;} set {_target = value;}}
		/// <summary>
		/// 读条时间
		/// </summary>
		public int needDuration{get { return _needDuration;} set {_needDuration = value;}}

		protected override bool writing()
		{
			writeLong(playerId);
			writeLong(target);
			writeInt(needDuration);
			return true;
		}

		public override int getId()
		{
			return 120117;
		}

		public string getQueue()
		{
			return null;
		}

		public string getServer()
		{
			return null;
		}

		/// <summary>
		/// Both leading fields are longs, so reading them in the wrong order would swap player and
		/// target without any parse failure.
		/// </summary>
		protected override bool reading()
		{
			playerId = readLong();
			target = readLong();
			needDuration = readInt();
			return true;
		}
	}
}
