
/*
 * Request message that carries one player id. writing sends playerid as a long and reading takes
 * it back; getId returns 118207 for this message type.
 */
namespace MU.Data.Net
{  
    public class ReqAppointGameMessage : Message
    {
        private long _playerid;

        /// <summary>
        /// 被申请队长职位的人
        /// </summary>
        public long playerid
        {
            get { return _playerid;}
            set { _playerid= value;}
        }

        protected override bool writing()
        {
            writeLong(playerid);
            return true;
        }

		public override int getId()
		{
		    return 118207;
		}

		public string getQueue() {
		    return null;
		}

		public string getServer() {
		    return null;
		}

		protected override bool reading()
		{
		    playerid = readLong();
		    return true;
		}
    }
}
