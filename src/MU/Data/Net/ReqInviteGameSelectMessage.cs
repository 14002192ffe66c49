
/*
 * Request message answering a team invitation. It holds teamid as a long and select as a byte, and
 * writing and reading use that order under id 118205.
 */
namespace MU.Data.Net
{  
    public class ReqInviteGameSelectMessage : Message
    {
        private long _teamid;

        /// <summary>
        /// 组队Id
        /// </summary>
        public long teamid
        {
            get { return _teamid;}
            set { _teamid= value;}
        }

        private byte _select;

        /// <summary>
        /// 1同意，0拒绝
        /// </summary>
        public byte select
        {
            get { return _select;}
            set { _select= value;}
        }

        /// <summary>
        /// The long comes first and the single byte second. select is sent as set, so any byte
        /// value passes through.
        /// </summary>
        protected override bool writing()
        {
            writeLong(teamid);
            writeByte(select);
            return true;
        }

		public override int getId()
		{
		    return 118205;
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
		    select = readByte();
		    return true;
		}
    }
}
