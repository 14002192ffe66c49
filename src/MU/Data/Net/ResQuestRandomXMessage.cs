
/*
 * Response message with a byte type and an int randomX, written and read in that order under id
 * 120116.
 */
namespace MU.Data.Net
{  
    public class ResQuestRandomXMessage : Message
    {
        private byte _type;

        /// <summary>
        /// 请求2
        /// </summary>
        public byte type
        {
            get { return _type;}
            set { _type= value;}
        }

        private int _randomX;

        /// <summary>
        /// 当前世界区域随机生成的Ｘ坐标值
        /// </summary>
        public int randomX
        {
            get { return _randomX;}
            set { _randomX= value;}
        }

        /// <summary>
        /// type takes one byte and randomX the int width. reading must keep this order, because the
        /// widths differ and a swap would misalign the stream.
        /// </summary>
        protected override bool writing()
        {
            writeByte(type);
            writeInt(randomX);
            return true;
        }

		public override int getId()
		{
		    return 120116;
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
		    randomX = readInt();
		    return true;
		}
    }
}
