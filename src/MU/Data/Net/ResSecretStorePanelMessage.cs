
/*
 * Carries three ints, endTime, left and price, followed by a string q_items, all set through plain
 * properties.
 */
namespace MU.Data.Net
{	
	public class ResSecretStorePanelMessage : Message
	{
		private int _endTime; 
		private int _left; 
		private int _price; 
		private string _q_items; 
		public ResSecretStorePanelMessage()
		{
		}
		 		 
			public int endTime
			{
				get{ return _endTime; }
				set{ _endTime = value; }
			}
		 		 
			public int left
			{
				get{ return _left; }
				set{ _left = value; }
			}
		 		 
			public int price
			{
				get{ return _price; }
				set{ _price = value; }
			}
		 		 
			public string q_items
			{
				get{ return _q_items; }
				set{ _q_items = value; }
			}
		
		/// <summary>
		/// The layout is three ints then one string, and reading() follows the same order, so a new
		/// field must be added at the same position in both methods.
		/// </summary>
		protected override bool writing()
		{
			writeInt(endTime);
			writeInt(left);
			writeInt(price);
			writeString(q_items);
			return true;
		}
		
		public override int getId()
		{
			return 121201;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			endTime = readInt();
			left = readInt();
			price = readInt();
			q_items = readString();
			return true;
		}
	}

}
