
/*
 * Request message with a byte type and an int param, sent in that order under id 131212.
 */
namespace MU.Data.Net
{  
    public class ReqTaskTransMessage : Message
    {
        private byte _type;

        /// <summary>
        /// 类型1.传送地图，2.传送npc，3传送玩家
        /// </summary>
        public byte type
        {
            get { return _type;}
            set { _type= value;}
        }

        private int _param;

        /// <summary>
        /// 传送必须参数
        /// </summary>
        public int param
        {
            get { return _param;}
            set { _param= value;}
        }

        /// <summary>
        /// param is forwarded as given. What it means depends on type, and this class interprets
        /// neither of them.
        /// </summary>
        protected override bool writing()
        {
            writeByte(type);
            writeInt(param);
            return true;
        }

		public override int getId()
		{
		    return 131212;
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
		    param = readInt();
		    return true;
		}
    }
}
