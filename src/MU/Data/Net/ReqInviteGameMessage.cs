
/*
 * Request message with two fields, the invited player's id and a dungeon id. They are serialized
 * as a long followed by an int under id 118204.
 */
namespace MU.Data.Net
{  
    public class ReqInviteGameMessage : Message
    {
        private long _playerid;

        /// <summary>
        /// 被邀请入队人的id
        /// </summary>
        public long playerid
        {
            get { return _playerid;}
            set { _playerid= value;}
        }

        private int _dungeonId;

        /// <summary>
        /// 副本ID
        /// </summary>
        public int dungeonId
        {
            get { return _dungeonId;}
            set { _dungeonId= value;}
        }

        /// <summary>
        /// The order is playerid then dungeonId. reading expects that same order, so swapping one
        /// side misreads both values.
        /// </summary>
        protected override bool writing()
        {
            writeLong(playerid);
            writeInt(dungeonId);
            return true;
        }

		public override int getId()
		{
		    return 118204;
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
		    dungeonId = readInt();
		    return true;
		}
    }
}
