/*
 * Message reporting a monster's current and maximum SP. The long monsterId comes first and both
 * ints follow it in that order, under id 114106. ResMonsterSpChangeMessage sends the same first
 * two fields without maxSp.
 */
namespace MU.Data.Net
{
	public class ResMonsterMaxSpChangeMessage:Message
	{
		private long _monsterId;
		private int _currentSp;
		private int _maxSp;
		public ResMonsterMaxSpChangeMessage()
		{
		}

		public long monsterId{get { return _monsterId;} set {_monsterId = value;}}
		public int currentSp{get { return _currentSp;} set {_currentSp = value;}}
		public int maxSp{get { return _maxSp;} set {_maxSp = value;}}

		protected override bool writing()
		{
			writeLong(monsterId);
			writeInt(currentSp);
			writeInt(maxSp);
			return true;
		}

		public override int getId()
		{
			return 114106;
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
			maxSp = readInt();
			return true;
		}
	}
}
