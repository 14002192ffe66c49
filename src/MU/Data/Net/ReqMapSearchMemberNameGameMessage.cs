
/*
 * Request message that carries only a team id. It is written and read as one long under id 118214.
 */
namespace MU.Data.Net
{  
    public class ReqMapSearchMemberNameGameMessage : Message
    {
        private long _teamid;

        public long teamid
        {
            get { return _teamid;}
            set { _teamid= value;}
        }

        protected override bool writing()
        {
            writeLong(teamid);
            return true;
        }

		public override int getId()
		{
		    return 118214;
		}

		public string getQueue() {
		    return null;
		}

		public string getServer() {
		    return null;
		}

		protected override bool reading()
		{
		    teamid = readLong();
		    return true;
		}
    }
}
