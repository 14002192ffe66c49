
/*
 * Request message with one byte, type, which chooses the kind of map search. It is written and
 * read as a single byte under id 118213.
 */
namespace MU.Data.Net
{  
    public class ReqMapSearchPlayerInfoGameMessage : Message
    {
        private byte _type;

        /// <summary>
        /// 0附近玩家列表（地图玩家信息）1获取附近组队队伍（地图队伍信息）2当前地图队伍
        /// </summary>
        public byte type
        {
            get { return _type;}
            set { _type= value;}
        }

        /// <summary>
        /// The byte is sent as set. The 0 to 2 choices on the property are not enforced here.
        /// </summary>
        protected override bool writing()
        {
            writeByte(type);
            return true;
        }

		public override int getId()
		{
		    return 118213;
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
