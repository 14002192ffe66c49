
/*
 * Carries one int, overdue, as its whole payload. writing() and reading() each move exactly that
 * int and always return true, and getId returns 700051.
 */
namespace MU.Data.Net
{	
	public class ResOpenPrivateNotifyMessage : Message
	{
		private int _overdue; 
		public ResOpenPrivateNotifyMessage()
		{
		}
		 		 
			public int overdue
			{
				get{ return _overdue; }
				set{ _overdue = value; }
			}
		
		protected override bool writing()
		{
			writeInt(overdue);
			return true;
		}
		
		public override int getId()
		{
			return 700051;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			overdue = readInt();
			return true;
		}
	}

}
