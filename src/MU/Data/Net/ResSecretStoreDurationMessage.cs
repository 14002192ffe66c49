
/*
 * Carries one int, seconds, as its sole payload. writing() emits it with writeInt, reading()
 * restores it with readInt, and getId returns the fixed id 121203.
 */
namespace MU.Data.Net
{	
	public class ResSecretStoreDurationMessage : Message
	{
		private int _seconds; 
		public ResSecretStoreDurationMessage()
		{
		}
		 		 
			public int seconds
			{
				get{ return _seconds; }
				set{ _seconds = value; }
			}
		
		protected override bool writing()
		{
			writeInt(seconds);
			return true;
		}
		
		public override int getId()
		{
			return 121203;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			seconds = readInt();
			return true;
		}
	}

}
