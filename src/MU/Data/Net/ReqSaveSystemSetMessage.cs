
/*
 * Carries an int type and a string systemSet. writing() emits them in that order, and reading()
 * must consume them in the same order, int before string, or the fields would be misaligned.
 */
namespace MU.Data.Net
{	
	public class ReqSaveSystemSetMessage : Message
	{
		private int _type; 
		private string _systemSet; 
		public ReqSaveSystemSetMessage()
		{
		}
		 		 
			public int type
			{
				get{ return _type; }
				set{ _type = value; }
			}
		 		 
			public string systemSet
			{
				get{ return _systemSet; }
				set{ _systemSet = value; }
			}
		
		protected override bool writing()
		{
			writeInt(type);
			writeString(systemSet);
			return true;
		}
		
		public override int getId()
		{
			return 720220;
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
			systemSet = readString();
			return true;
		}
	}

}
