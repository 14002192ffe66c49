
/*
 * Uses the same two-int layout as ReqUnloadSoulEquipMessage, label then kind, under id 700302.
 */
namespace MU.Data.Net
{	
	public class ResUnloadSoulEquipMessage : Message
	{
		private int _label; 
		private int _kind; 
		public ResUnloadSoulEquipMessage()
		{
		}
		 		 
			public int label
			{
				get{ return _label; }
				set{ _label = value; }
			}
		 		 
			public int kind
			{
				get{ return _kind; }
				set{ _kind = value; }
			}
		
		protected override bool writing()
		{
			writeInt(label);
			writeInt(kind);
			return true;
		}
		
		public override int getId()
		{
			return 700302;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		/// <summary>
		/// Both values are ints, so the read order must mirror writing() exactly; a mismatch would
		/// swap label and kind without any error.
		/// </summary>
		protected override bool reading()
		{
			label = readInt();
			kind = readInt();
			return true;
		}
	}

}
