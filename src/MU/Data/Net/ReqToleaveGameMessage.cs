
/*
 * Request message with a player id (long) and a type byte (leave or kick), serialized in that
 * order under id 118206.
 */
namespace MU.Data.Net
{  
    public class ReqToleaveGameMessage : Message
    {
        private long _playerid;

        /// <summary>
        /// 踢出该用户
        /// </summary>
        public long playerid
        {
            get { return _playerid;}
            set { _playerid= value;}
        }

        private byte _type;

        /// <summary>
        /// 0离队1踢出
        /// </summary>
        public byte type
        {
            get { return _type;}
            set { _type= value;}
        }

        /// <summary>
        /// playerid is written whatever type holds, so the layout is the same for leaving and for
        /// kicking.
        /// </summary>
        protected override bool writing()
        {
            writeLong(playerid);
            writeByte(type);
            return true;
        }

		public override int getId()
		{
		    return 118206;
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
		    type = readByte();
		    return true;
		}
    }
}
