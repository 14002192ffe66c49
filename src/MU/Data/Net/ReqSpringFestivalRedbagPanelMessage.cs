
/*
 * Carries only an activityId int. writing() sends it with one writeInt and reading() restores it
 * with one readInt, both returning true, and getId returns 110002.
 */
namespace MU.Data.Net
{	
	public class ReqSpringFestivalRedbagPanelMessage : Message
	{
		private int _activityId; 
		public ReqSpringFestivalRedbagPanelMessage()
		{
		}
		 		 
			public int activityId
			{
				get{ return _activityId; }
				set{ _activityId = value; }
			}
		
		protected override bool writing()
		{
			writeInt(activityId);
			return true;
		}
		
		public override int getId()
		{
			return 110002;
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
			return true;
		}
	}

}
