
/*
 * Bean holding a long id and an int itemId, written and read in that order; it appears in talisman
 * lists and inside each TalismanHole.
 */
namespace MU.Data.Net
{	
	public class Talisman : Bean
	{
		private long _id; 
		private int _itemId; 
		public Talisman()
		{
		}
		 		 
			public long id
			{
				get{ return _id; }
				set{ _id = value; }
			}
		 		 
			public int itemId
			{
				get{ return _itemId; }
				set{ _itemId = value; }
			}
		
		protected override bool writing()
		{
			writeLong(id);
			writeInt(itemId);
			return true;
		}
		
		protected override bool reading()
		{
			id = readLong();
			itemId = readInt();
			return true;
		}
	}

}
