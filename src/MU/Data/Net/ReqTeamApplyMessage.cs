
/*
 * Request message that carries one team id. It is written and read as a single long under id
 * 118202.
 */
namespace MU.Data.Net
{  
    public class ReqTeamApplyMessage : Message
    {
        private long _teamid;

        /// <summary>
        /// 组队id
        /// </summary>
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
		    return 118202;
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
