
/*
 * Sends two ints, label then kind.
 */
namespace MU.Data.Net
{	
	public class ReqUnloadSoulEquipMessage : Message
	{
		private int _label; 
		private int _kind; 
		public ReqUnloadSoulEquipMessage()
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
		
		/// <summary>
		/// The order is label, then kind, and reading() mirrors it; because both are ints,
		/// reordering only one side would swap them without any error.
		/// </summary>
		protected override bool writing()
		{
			writeInt(label);
			writeInt(kind);
			return true;
		}
		
		public override int getId()
		{
			return 720412;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			label = readInt();
			kind = readInt();
			return true;
		}
	}

}
