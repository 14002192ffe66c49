/*
 * Carries a level and an experience amount as a serializable bean. Writing emits the int level and
 * then the long exp, and reading consumes the two values in that same order.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    ///<summary>
    ///description: 经验祝福信息Bean
    ///</summary>
    public class  ExpBlessBean : Bean {
		
	  private int _level;
	  private long _exp;
	
	  public ExpBlessBean(){
	  }
	
	  public int level {
			get { return _level;}
			set { _level = value; }
		}

	  public long exp {
			get { return _exp;}
			set { _exp = value; }
		}


		protected override bool writing()
		{
			writeInt(this.level);
			writeLong(this.exp );
			return true;
		}

		protected override bool reading() 
		{
			this.level = readInt();
			this.exp = readLong();
			return true;
		}
	}
}
