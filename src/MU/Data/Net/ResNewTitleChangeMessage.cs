/*
 * Title change notice pairing a long playerId with an int newTitleId under id 750001, written and
 * read in that order.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 主角称号变化消息
	/// </summary>
	public class ResNewTitleChangeMessage:Message
	{
		private long _playerId;
		private int _newTitleId;
		public ResNewTitleChangeMessage()
		{
		}
		/// <summary>
		/// 玩家ID
		/// </summary>
		public long playerId{get { return _playerId;} set {_playerId = value;}}
		/// <summary>
		/// 称号ID
		/// </summary>
		public int newTitleId{get { return _newTitleId;} set {_newTitleId = value;}}

		/// <summary>
		/// Sending the long first lets reading() take a long and then an int, and reordering either
		/// method alone would misparse both fields.
		/// </summary>
		protected override bool writing()
		{
			writeLong(playerId);
			writeInt(newTitleId);
			return true;
		}

		public override int getId()
		{
			return 750001;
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
			newTitleId = readInt();
			return true;
		}
	}
}
