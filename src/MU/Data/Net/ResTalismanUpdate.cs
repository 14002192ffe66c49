
/*
 * Carries one TalismanHole bean, so the payload is that bean's fields: a nested Talisman, level,
 * exp, available and type. reading() replaces hole with the bean readBean returns.
 */
namespace MU.Data.Net
{	
	public class ResTalismanUpdate : Message
	{
		private TalismanHole _hole; 
		public ResTalismanUpdate()
		{
		}
		 		 
			public TalismanHole hole
			{
				get{ return _hole; }
				set{ _hole = value; }
			}
		
		protected override bool writing()
		{
			writeBean(hole);
			return true;
		}
		
		public override int getId()
		{
			return 139575;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			hole = readBean<TalismanHole>();
			return true;
		}
	}

}
