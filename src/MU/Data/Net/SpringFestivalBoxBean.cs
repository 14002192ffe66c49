
/*
 * Bean with eight fields for one entry in the boxes list of ResSpringFestivalPanelMessage: an int
 * qid, a long retrieveTime, an int bless, two strings, two bools and a byte status.
 */
namespace MU.Data.Net
{	
	public class SpringFestivalBoxBean : Bean
	{
		private int _qid; 
		private long _retrieveTime; 
		private int _bless; 
		private string _items; 
		private string _itemsAfterUpgrade; 
		private bool _canUpgrade; 
		private bool _upgraded; 
		private byte _status; 
		public SpringFestivalBoxBean()
		{
		}
		 		 
			public int qid
			{
				get{ return _qid; }
				set{ _qid = value; }
			}
		 		 
			public long retrieveTime
			{
				get{ return _retrieveTime; }
				set{ _retrieveTime = value; }
			}
		 		 
			public int bless
			{
				get{ return _bless; }
				set{ _bless = value; }
			}
		 		 
			public string items
			{
				get{ return _items; }
				set{ _items = value; }
			}
		 		 
			public string itemsAfterUpgrade
			{
				get{ return _itemsAfterUpgrade; }
				set{ _itemsAfterUpgrade = value; }
			}
		 		 
			public bool canUpgrade
			{
				get{ return _canUpgrade; }
				set{ _canUpgrade = value; }
			}
		 		 
			public bool upgraded
			{
				get{ return _upgraded; }
				set{ _upgraded = value; }
			}
		 		 
			public byte status
			{
				get{ return _status; }
				set{ _status = value; }
			}
		
		protected override bool writing()
		{
			writeInt(qid);
			writeLong(retrieveTime);
			writeInt(bless);
			// items comes before itemsAfterUpgrade; both are strings, so a swap on one side only
			// would exchange them without any error.
			writeString(items);
			writeString(itemsAfterUpgrade);
			// canUpgrade and upgraded are both bools and likewise depend on this exact order.
			writeBool(canUpgrade);
			writeBool(upgraded);
			writeByte(status);
			return true;
		}
		
		protected override bool reading()
		{
			qid = readInt();
			retrieveTime = readLong();
			bless = readInt();
			items = readString();
			itemsAfterUpgrade = readString();
			canUpgrade = readBool();
			upgraded = readBool();
			// status is the last field, read as a single byte, so it closes this bean before the
			// next box or the panel's bless value.
			status = readByte();
			return true;
		}
	}

}
