
/*
 * Carries a bool isResolve followed by a long dust amount. writing() and reading() keep that
 * order, bool first, and both always return true, with getId returning 139578.
 */
namespace MU.Data.Net
{	
	public class ResTalismanDustChange : Message
	{
		private bool _isResolve; 
		private long _dust; 
		public ResTalismanDustChange()
		{
		}
		 		 
			public bool isResolve
			{
				get{ return _isResolve; }
				set{ _isResolve = value; }
			}
		 		 
			public long dust
			{
				get{ return _dust; }
				set{ _dust = value; }
			}
		
		protected override bool writing()
		{
			writeBool(isResolve);
			writeLong(dust);
			return true;
		}
		
		public override int getId()
		{
			return 139578;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			isResolve = readBool();
			dust = readLong();
			return true;
		}
	}

}
