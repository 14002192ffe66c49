
/*
 * Carries one long equipId, the same payload as ReqConvertSuitMessage, under a different fixed id,
 * 130109; writing() and reading() each handle that single value.
 */
namespace MU.Data.Net
{	
	public class ResConvertSuitMessage : Message
	{
		private long _equipId; 
		public ResConvertSuitMessage()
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
			return 130109;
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
