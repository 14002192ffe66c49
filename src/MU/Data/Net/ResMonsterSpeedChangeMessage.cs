/*
 * Message carrying a monster's long id and its int speed under id 114107, and writing() and
 * reading() handle the two fields in the same order.
 */
namespace MU.Data.Net
{
	public class ResMonsterSpeedChangeMessage:Message
	{
		private long _monsterId;
		private int _speed;
		public ResMonsterSpeedChangeMessage()
		{
		}

		public long monsterId{get { return _monsterId;} set {_monsterId = value;}}
		public int speed{get { return _speed;} set {_speed = value;}}

		protected override bool writing()
		{
			writeLong(monsterId);
			writeInt(speed);
			return true;
		}

		public override int getId()
		{
			return 114107;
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
			speed = readInt();
			return true;
		}
	}
}
