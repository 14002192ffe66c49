
/*
 * Response message that reports an item use. It holds a byte type and an int param, serialized in
 * that order under id 101122.
 */
namespace MU.Data.Net
{  
    public class ResItemTeleportMessage : Message
    {
        private byte _type;

        /// <summary>
        /// 已使用该物品的类型,1.使用传送石传送
        /// </summary>
        public byte type
        {
            get { return _type;}
            set { _type= value;}
        }

        private int _param;

        /// <summary>
        /// 已使用该物品的参数
        /// </summary>
        public int param
        {
            get { return _param;}
            set { _param= value;}
        }

        /// <summary>
        /// The byte comes first and then the int. Both are stored as read, with no check that type
        /// is one of the listed values.
        /// </summary>
        protected override bool writing()
        {
            writeByte(type);
            writeInt(param);
            return true;
        }

		public override int getId()
		{
		    return 101122;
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
