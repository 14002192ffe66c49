
/*
 * Uses the same two-int layout as ReqSpringFestivalRedbagMessage, activityId then qid, but getId
 * returns 110001.
 */
namespace MU.Data.Net
{	
	public class ReqSpringFestivalUpgradeMessage : Message
	{
		private int _activityId; 
		private int _qid; 
		public ReqSpringFestivalUpgradeMessage()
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
		
		protected override bool writing()
		{
			writeInt(activityId);
			writeInt(qid);
			return true;
		}
		
		public override int getId()
		{
			return 110001;
		}

		public string getQueue(){
		    return null;
		}

		public string getServer(){
		    return null;
		}
		
		/// <summary>
		/// Fields are read in write order; since both are ints, a mismatch would raise no error but
		/// would put qid into activityId.
		/// </summary>
		protected override bool reading()
		{
			activityId = readInt();
			qid = readInt();
			return true;
		}
	}

}
