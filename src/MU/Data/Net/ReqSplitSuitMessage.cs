
/*
 * Carries two equipment ids as longs, wearEquipId then unloadEquipId.
 */
namespace MU.Data.Net
{	
	public class ReqSplitSuitMessage : Message
	{
		private long _wearEquipId; 
		private long _unloadEquipId; 
		public ReqSplitSuitMessage()
		{
		}
		 		 
			public long wearEquipId
			{
				get{ return _wearEquipId; }
				set{ _wearEquipId = value; }
			}
		 		 
			public long unloadEquipId
			{
				get{ return _unloadEquipId; }
				set{ _unloadEquipId = value; }
			}
		
		/// <summary>
		/// Both ids are longs, so swapping this order on one side would not fail but would silently
		/// exchange the two values for the reader.
		/// </summary>
		protected override bool writing()
		{
			writeLong(wearEquipId);
			writeLong(unloadEquipId);
			return true;
		}
		
		public override int getId()
		{
			return 130209;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			wearEquipId = readLong();
			unloadEquipId = readLong();
			return true;
		}
	}

}
