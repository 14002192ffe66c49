
/*
 * Sends an equipment id as a long followed by an int label.
 */
namespace MU.Data.Net
{	
	public class ReqWearSoulEquipMessage : Message
	{
		private long _equipId; 
		private int _label; 
		public ReqWearSoulEquipMessage()
		{
		}
		 		 
			public long equipId
			{
				get{ return _equipId; }
				set{ _equipId = value; }
			}
		 		 
			public int label
			{
				get{ return _label; }
				set{ _label = value; }
			}
		
		protected override bool writing()
		{
			writeLong(equipId);
			writeInt(label);
			return true;
		}
		
		public override int getId()
		{
			return 720413;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		/// <summary>
		/// The long must be read before the int, as writing() emits it; reading them in any other
		/// order would not match the layout writing() produces.
		/// </summary>
		protected override bool reading()
		{
			equipId = readLong();
			label = readInt();
			return true;
		}
	}

}
