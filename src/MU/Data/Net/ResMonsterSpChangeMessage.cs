/*
 * Message carrying a monster's long id and its int currentSp, in that order under id 114103.
 * Unlike ResMonsterMaxSpChangeMessage, it has no maxSp field.
 */
namespace MU.Data.Net
{
	public class ResMonsterSpChangeMessage:Message
	{
		private long _monsterId;
		private int _currentSp;
		public ResMonsterSpChangeMessage()
		{
		}

		public long monsterId{get { return _monsterId;} set {_monsterId = value;}}
		public int currentSp{get { return _currentSp;} set {_currentSp = value;}}

		protected override bool writing()
		{
			writeLong(monsterId);
			writeInt(currentSp);
			return true;
		}

		public override int getId()
		{
			return 114103;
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
			currentSp = readInt();
			return true;
		}
	}
}
