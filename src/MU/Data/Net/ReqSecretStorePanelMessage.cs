
/*
 * Empty request whose writing() and reading() carry no fields and return true; the fixed id 121001
 * from getId is all that distinguishes it.
 */
namespace MU.Data.Net
{	
	public class ReqSecretStorePanelMessage : Message
	{
		public ReqSecretStorePanelMessage()
		{
		}
		 		
		
		protected override bool writing()
		{
			
			return true;
		}
		
		public override int getId()
		{
			return 121001;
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
