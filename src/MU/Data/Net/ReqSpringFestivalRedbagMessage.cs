
/*
 * Sends an activityId and a qid, both ints, written and read in that fixed order.
 */
namespace MU.Data.Net
{	
	public class ReqSpringFestivalRedbagMessage : Message
	{
		private int _activityId; 
		private int _qid; 
		public ReqSpringFestivalRedbagMessage()
		{
		}
		 		 
			public int activityId
			{
				get{ return _activityId; }
				set{ _activityId = value; }
			}
		 		 
			public int qid
			{
				get{ return _qid; }
				set{ _qid = value; }
			}
		
		/// <summary>
		/// activityId must come before qid, because reading() assigns the first int to activityId;
		/// reordering here alone would swap the two values.
		/// </summary>
		protected override bool writing()
		{
			writeInt(activityId);
			writeInt(qid);
			return true;
		}
		
		public override int getId()
		{
			return 110003;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		protected override bool reading()
		{
			activityId = readInt();
			qid = readInt();
			return true;
		}
	}

}
