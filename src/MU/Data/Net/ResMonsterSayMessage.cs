/*
 * Message pairing a long monsterId with a string saycontent, written and read in that order under
 * id 114110.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 怪物语音消息
	/// </summary>
	public class ResMonsterSayMessage:Message
	{
		private long _monsterId;
		private string _saycontent;
		public ResMonsterSayMessage()
		{
		}

		public long monsterId{get { return _monsterId;} set {_monsterId = value;}}
		public string saycontent{get { return _saycontent;} set {_saycontent = value;}}

		/// <summary>
		/// The long must stay ahead of the string, because reading() takes the id before the text.
		/// </summary>
		protected override bool writing()
		{
			writeLong(monsterId);
			writeString(saycontent);
			return true;
		}

		public override int getId()
		{
			return 114110;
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
			saycontent = readString();
			return true;
		}
	}
}
