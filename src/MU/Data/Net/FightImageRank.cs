/*
 * One ranking entry holding a player id, a name, a score and two byte counters for wins and total
 * challenges. The fields are written and read in exactly that order.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    ///<summary>
    ///description: 竞技场排名
    ///</summary>
    public class  FightImageRank : Bean {
		
	  private long _playerId;
	  private string _playerName;
	  private int _score;
	  //累计胜场
	  private byte _victory;
	  //累计挑战次数
	  private byte _total;
	
	  public FightImageRank(){
	  }
	
	  public long playerId {
			get { return _playerId;}
			set { _playerId = value; }
		}

	  public string playerName {
			get { return _playerName;}
			set { _playerName = value; }
		}

	  public int score {
			get { return _score;}
			set { _score = value; }
		}

	  public byte victory {
			get { return _victory;}
			set { _victory = value; }
		}

	  public byte total {
			get { return _total;}
			set { _total = value; }
		}


		protected override bool writing()
		{
			writeLong(this.playerId);
			writeString(this.playerName);
			writeInt(this.score);
			// Wins and challenges each travel as a single byte, so the byte type limits them to 0
			// through 255.
			writeByte(this.victory);
			writeByte(this.total);
			return true;
		}

		protected override bool reading() 
		{
			this.playerId = readLong();
			// Fields must be read in exactly the order they were written; swapping any two would
			// misalign every value after them.
			this.playerName = readString();
			this.score = readInt();
			this.victory = readByte();
			this.total = readByte();
			return true;
		}
	}
}
