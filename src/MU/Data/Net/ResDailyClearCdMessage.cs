
/*
 * Response message with one type byte. It is written and read as a single byte under id 120201.
 */
namespace MU.Data.Net
{  
    public class ResDailyClearCdMessage : Message
    {
        private byte _type;

        /// <summary>
        /// 1. 每日清除CD（由于已经领取过所有每日奖励）2.每日双倍CD可以领取
        /// </summary>
        public byte type
        {
            get { return _type;}
            set { _type= value;}
        }

        /// <summary>
        /// The byte passes through unchanged. Values other than the 1 and 2 described are not
        /// rejected here.
        /// </summary>
        protected override bool writing()
        {
            writeByte(type);
            return true;
        }

		public override int getId()
		{
		    return 120201;
		}

		public string getQueue() {
		    return null;
		}

		public string getServer() {
		    return null;
		}

		protected override bool reading()
		{
		    type = readByte();
		    return true;
		}
    }
}
