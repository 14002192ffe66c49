
/*
 * Carries a single equipment id as a long. writing() sends it and reading() restores it in the
 * same one-field layout, and getId returns the fixed number 130208.
 */
namespace MU.Data.Net
{	
	public class ReqConvertSuitMessage : Message
	{
		private long _equipId; 
		public ReqConvertSuitMessage()
		{
		}
		 		 
			public long equipId
			{
				get{ return _equipId; }
				set{ _equipId = value; }
			}
		
		protected override bool writing()
		{
			writeLong(equipId);
			return true;
		}
		
		public override int getId()
		{
			return 130208;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			equipId = readLong();
			return true;
		}
	}

}
