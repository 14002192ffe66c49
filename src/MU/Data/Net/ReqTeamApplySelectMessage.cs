
/*
 * Request message answering an application to a team. It holds targetId as a long and select as a
 * byte, written and read in that order under id 118203.
 */
namespace MU.Data.Net
{  
    public class ReqTeamApplySelectMessage : Message
    {
        private long _targetId;

        /// <summary>
        /// 申请组队的人的id
        /// </summary>
        public long targetId
        {
            get { return _targetId;}
            set { _targetId= value;}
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
        /// The long comes first and the byte second. select is not checked against the 1 and 0
        /// named on the property.
        /// </summary>
        protected override bool writing()
        {
            writeLong(targetId);
            writeByte(select);
            return true;
        }

		public override int getId()
		{
		    return 118203;
		}

		public string getQueue() {
		    return null;
		}

		public string getServer() {
		    return null;
		}

		protected override bool reading()
		{
		    targetId = readLong();
		    select = readByte();
		    return true;
		}
    }
}
