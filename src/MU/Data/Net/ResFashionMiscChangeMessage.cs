/*
 * Response carrying only the exp and wardrobe level ints, the same two leading fields as
 * ResFashionDataMessage but without its lists, flag or slots. They are written and read in that
 * order under id 731610.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
	public class ResFashionMiscChangeMessage : Message {
		private int _exp;
		private int _wardrobeLevel;
		 public ResFashionMiscChangeMessage() 
		{
		}
		 

		public int exp 
		{
			get { return _exp;}
			set { _exp = value; }
		}
	
		public int wardrobeLevel 
		{
			get { return _wardrobeLevel;}
			set { _wardrobeLevel = value; }
		}
	

		protected override bool writing()
		{
			writeInt(this.exp);
			writeInt(this.wardrobeLevel);
			return true;
		}

		public override int getId() {
				return 731610;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			this.exp = readInt();
			this.wardrobeLevel = readInt();
			return true;
		}

		
	}
}
