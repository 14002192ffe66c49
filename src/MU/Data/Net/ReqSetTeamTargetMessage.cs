
/*
 * Request message that changes a team target. It sends dungeonId, minLev and maxLev as three ints
 * under id 118217, and reading takes them back in the same order.
 */
namespace MU.Data.Net
{  
    public class ReqSetTeamTargetMessage : Message
    {
        private int _dungeonId;

        /// <summary>
        /// 修改的目标副本ID
        /// </summary>
        public int dungeonId
        {
            get { return _dungeonId;}
            set { _dungeonId= value;}
        }

        private int _minLev;

        /// <summary>
        /// 修改的目标副本的最小等级
        /// </summary>
        public int minLev
        {
            get { return _minLev;}
            set { _minLev= value;}
        }

        private int _maxLev;

        /// <summary>
        /// 修改的目标副本的最大等级
        /// </summary>
        public int maxLev
        {
            get { return _maxLev;}
            set { _maxLev= value;}
        }

        /// <summary>
        /// For dungeonId 5, minLev 10 and maxLev 30, the stream holds the ints 5, 10 and 30 in that
        /// order. Nothing checks that minLev is at most maxLev.
        /// </summary>
        protected override bool writing()
        {
            writeInt(dungeonId);
            writeInt(minLev);
            writeInt(maxLev);
            return true;
        }

		public override int getId()
		{
		    return 118217;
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
		    minLev = readInt();
		    maxLev = readInt();
		    return true;
		}
    }
}
