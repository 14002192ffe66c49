/*
 * Message carrying a long monsterId and an int speak under id 101704, serialized in that order.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 单个附近玩家怪物说话
	/// </summary>
	public class ResMonsterSpeakMessage:Message
	{
		private long _monsterId;
		private int _speak;
		public ResMonsterSpeakMessage()
		{
		}
		/// <summary>
		/// 怪物ID
		/// </summary>
		public long monsterId{get { return _monsterId;} set {_monsterId = value;}}
		public int speak{get { return _speak;} set {_speak = value;}}

		/// <summary>
		/// The id goes out before speak, and reading() relies on that order to parse both fields.
		/// </summary>
		protected override bool writing()
		{
			writeLong(monsterId);
			writeInt(speak);
			return true;
		}

		public override int getId()
		{
			return 101704;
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
			monsterId = readLong();
			speak = readInt();
			return true;
		}
	}
}
