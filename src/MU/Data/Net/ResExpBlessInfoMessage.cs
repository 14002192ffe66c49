/*
 * Response holding an int level and a long exp, with the same order and types as ExpBlessBean,
 * under id 139591. Reading takes the int first and then the long.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ResExpBlessInfoMessage : Message {
		private int _level;
		private long _exp;
		 public ResExpBlessInfoMessage() 
		{
		}
		 

		public int level 
		{
			get { return _level;}
			set { _level = value; }
		}
	
		public long exp 
		{
			get { return _exp;}
			set { _exp = value; }
		}
	

		protected override bool writing()
		{
			writeInt(this.level);
			writeLong(this.exp);
			return true;
		}
		
		protected override bool reading() 
		{
			this.level = readInt();
			this.exp = readLong();
			return true;
		}

		public override int getId() {
			return 139591;
		}

		public string getQueue() {
			return null;
		}

		public string getServer() {
			return null;
		}
	}
}
