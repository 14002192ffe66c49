
/*
 * Payload-free message: writing() and reading() move no data and always return true, and only
 * getId, 121002, identifies it.
 */
namespace MU.Data.Net
{	
	public class ReqSecretStoreBuyMessage : Message
	{
		public ReqSecretStoreBuyMessage()
		{
		}
		 		
		
		protected override bool writing()
		{
			
			return true;
		}
		
		public override int getId()
		{
			return 121002;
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
