
/*
 * Request message that carries one target dungeon id. It is written and read as a single int under
 * id 118201.
 */
namespace MU.Data.Net
{  
    public class ReqTeamCreateMessage : Message
    {
        private int _dungeonId;

        /// <summary>
        /// 目标副本
        /// </summary>
        public int dungeonId
        {
            get { return _dungeonId;}
            set { _dungeonId= value;}
        }

        protected override bool writing()
        {
            writeInt(dungeonId);
            return true;
        }

		public override int getId()
		{
		    return 118201;
		}

		public string getQueue() {
		    return null;
		}

		public string getServer() {
		    return null;
		}

		protected override bool reading()
		{
		    dungeonId = readInt();
		    return true;
		}
    }
}
