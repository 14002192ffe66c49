/*
 * Flag occupation start message with the long playerId, the long target id and the int
 * needDuration, under id 120114. Its layout is identical to ResStartGatherCrystalMessage, and only
 * the id differs.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 开始占领旗帜
	/// </summary>
	public class ResOccupyFlagMessage:Message
	{
		private long _playerId;
		private long _target;
		private int _needDuration;
		public ResOccupyFlagMessage()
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

		/// <summary>
		/// playerId and target are both longs, so swapping their order in one method would exchange
		/// them without any read error.
		/// </summary>
		protected override bool writing()
		{
			writeLong(playerId);
			writeLong(target);
			writeInt(needDuration);
			return true;
		}

		public override int getId()
		{
			return 120114;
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
			target = readLong();
			needDuration = readInt();
			return true;
		}
	}
}
