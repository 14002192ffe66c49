
/*
 * Request message that carries one player id. writing sends playerId as a long and reading takes
 * it back; getId returns 118218.
 */
namespace MU.Data.Net
{  
    public class ReqGetTeamIdMessage : Message
    {
        private long _playerId;

        /// <summary>
        /// 被邀请者id
        /// </summary>
        public long playerId
        {
            get { return _playerId;}
            set { _playerId= value;}
        }

        protected override bool writing()
        {
            writeLong(playerId);
            return true;
        }

		public override int getId()
		{
		    return 118218;
		}

		public string getQueue() {
		    return null;
		}

		public string getServer() {
		    return null;
		}

		protected override bool reading()
		{
		    playerId = readLong();
		    return true;
		}
    }
}
