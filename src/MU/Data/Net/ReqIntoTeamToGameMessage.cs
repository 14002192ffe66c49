
/*
 * Request message that carries one player id, othersid. It is sent as a long and read back as a
 * long under message id 118216.
 */
namespace MU.Data.Net
{  
    public class ReqIntoTeamToGameMessage : Message
    {
        private long _othersid;

        /// <summary>
        /// 被快捷入队的人的id
        /// </summary>
        public long othersid
        {
            get { return _othersid;}
            set { _othersid= value;}
        }

        protected override bool writing()
        {
            writeLong(othersid);
            return true;
        }

		public override int getId()
		{
		    return 118216;
		}

		public string getQueue() {
		    return null;
		}

		public string getServer() {
		    return null;
		}

		protected override bool reading()
		{
		    othersid = readLong();
		    return true;
		}
    }
}
