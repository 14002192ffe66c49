
/*
 * Carries one int field, type, which writing() sends and reading() restores as a single int. getId
 * gives the fixed id 139563, and both transfer methods always return true.
 */
namespace MU.Data.Net
{	
	public class ReqEnhanceTalisman : Message
	{
		private int _type; 
		public ReqEnhanceTalisman()
		{
		}
		 		 
			public int type
			{
				get{ return _type; }
				set{ _type = value; }
			}
		
		protected override bool writing()
		{
			writeInt(type);
			return true;
		}
		
		public override int getId()
		{
			return 139563;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			type = readInt();
			return true;
		}
	}

}
