/*
 * Carries three int amounts, written and read in the fixed order stoneNum, expNum,
 * promoteStoneNum. No counts or field tags are sent, so reading() must mirror writing() exactly.
 */
namespace MU.Data.Net
{
	public class ResDegradationSoulAttributeMessage : Message
	{
		
		private int _stoneNum = 0;
		private int _expNum = 0;
		private int _promoteStoneNum = 0;

		public ResDegradationSoulAttributeMessage()
		{
		}

		public int stoneNum
		{ 
			set {this._stoneNum = value;}
			get { return this._stoneNum;}
		}
		public int expNum
		{ 
			set {this._expNum = value;}
			get { return this._expNum;}
		}
		public int promoteStoneNum
		{ 
			set {this._promoteStoneNum = value;}
			get { return this._promoteStoneNum;}
		}

		protected override bool writing()
		{

				writeInt(stoneNum);
				writeInt(expNum);
				writeInt(promoteStoneNum);
				return true;
		
		}

		public override int getId()
		{
			// Fixed id for this message, distinct from the ids returned by the other messages
			// here.
			return 731445;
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

				stoneNum = readInt();
				expNum = readInt();
				promoteStoneNum = readInt();
				return true;
		}
	}
}
