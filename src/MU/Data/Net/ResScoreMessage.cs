/*
 * A reply whose whole payload is one int score, written and read with writeInt/readInt.
 */
namespace MU.Data.Net
{
	public class ResScoreMessage : Message
	{
		private int _score;
		public ResScoreMessage()
		{
		}
		public int score
		{
			get
			{
				return _score;
			}
			set
			{
				_score = value;
			}
		}

		protected override bool writing()
		{
			writeInt(score);
			return true;
		}

		public override int getId() { return 528208; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			score = readInt();
			return true;
		}
	}
}
