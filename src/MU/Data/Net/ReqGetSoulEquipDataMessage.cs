
/*
 * Message with no payload: writing() and reading() transfer nothing and return true, so only the
 * fixed id from getId distinguishes it.
 */
namespace MU.Data.Net
{	
	public class ReqGetSoulEquipDataMessage : Message
	{
		public ReqGetSoulEquipDataMessage()
		{
		}
		 		
		
		protected override bool writing()
		{
			
			return true;
		}
		
		public override int getId()
		{
			return 720411;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			
			return true;
		}
	}

}
