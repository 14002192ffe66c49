
/*
 * Sends a single int, payId, as its whole payload. reading() restores it with one readInt,
 * matching the one writeInt in writing(), and getId returns 720221.
 */
namespace MU.Data.Net
{	
	public class ReqOpenPrivateNotifyMessage : Message
	{
		private int _payId; 
		public ReqOpenPrivateNotifyMessage()
		{
		}
		 		 
			public int payId
			{
				get{ return _payId; }
				set{ _payId = value; }
			}
		
		protected override bool writing()
		{
			writeInt(payId);
			return true;
		}
		
		public override int getId()
		{
			return 720221;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			payId = readInt();
			return true;
		}
	}

}
