
/*
 * Response message with one type byte. It is written and read as a single byte under id 120207.
 */
namespace MU.Data.Net
{  
    public class ResDailyExtraReceiveMessage : Message
    {
        private byte _type;

        /// <summary>
        /// 1.领取跑环双倍奖励（完成最后一个后进行双倍领取），2.明日领取双倍
        /// </summary>
        public byte type
        {
            get { return _type;}
            set { _type= value;}
        }

        /// <summary>
        /// The byte passes through unchanged. The 1 and 2 cases on the property are not enforced
        /// here.
        /// </summary>
        protected override bool writing()
        {
            writeByte(type);
            return true;
        }

		public override int getId()
		{
		    return 120207;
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
