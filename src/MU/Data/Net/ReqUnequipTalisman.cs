
/*
 * Carries a single long id, the same layout as ReqEquipTalisman. writing() and reading() transfer
 * just that value, and getId returns 139561 to tell the two apart.
 */
namespace MU.Data.Net
{	
	public class ReqUnequipTalisman : Message
	{
		private long _id; 
		public ReqUnequipTalisman()
		{
		}
		 		 
			public long id
			{
				get{ return _id; }
				set{ _id = value; }
			}
		
		protected override bool writing()
		{
			writeLong(id);
			return true;
		}
		
		public override int getId()
		{
			return 139561;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			id = readLong();
			return true;
		}
	}

}
