/*
 * Result response holding a success bool and a byte continuous, then long exp and extraExp, then
 * int score and extraScore. These are written and read in that order under id 700008.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    ///<summary>
    ///description: 竞技场结果
    ///</summary>
    public class ResFightImageResultMessage : Message {
		private bool _success;
		private byte _continuous;
		/// <summary>
		/// The experience values are longs while the score values are ints, so the two pairs use
		/// different read and write calls.
		/// </summary>
		private long _exp;
		private long _extraExp;
		private int _score;
		private int _extraScore;
		 public ResFightImageResultMessage() 
		{
		}
		 

		public bool success 
		{
			get { return _success;}
			set { _success = value; }
		}
	
		public byte continuous 
		{
			get { return _continuous;}
			set { _continuous = value; }
		}
	
		public long exp 
		{
			get { return _exp;}
			set { _exp = value; }
		}
	
		public long extraExp 
		{
			get { return _extraExp;}
			set { _extraExp = value; }
		}
	
		public int score 
		{
			get { return _score;}
			set { _score = value; }
		}
	
		public int extraScore 
		{
			get { return _extraScore;}
			set { _extraScore = value; }
		}
	

		protected override bool writing()
		{
			writeBool(this.success);
			writeByte(this.continuous);
			writeLong(this.exp);
			writeLong(this.extraExp);
			writeInt(this.score);
			writeInt(this.extraScore);
			return true;
		}

		public override int getId() {
				return 700008;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			// Reading follows the write sequence exactly: the bool, then the byte, then two longs,
			// then two ints.
			this.success = readBool();
			this.continuous = readByte();
			this.exp = readLong();
			this.extraExp = readLong();
			this.score = readInt();
			this.extraScore = readInt();
			return true;
		}

		
	}
}
