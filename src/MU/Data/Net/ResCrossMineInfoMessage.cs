/*
 * Carries the cross-server mine summary. It holds the rob count and cap, the invade score and cap,
 * the defense score and cap, a list of ServerMineRankInfo beans and an open flag. Reading takes
 * six ints in that order, then a short count with that many rank beans, then the bool.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    /**
     * 跨服矿战信息
     **/
	public class ResCrossMineInfoMessage : Message
	{
        /// <summary>
        /// Declaration and property order differ from the wire order. Only reading fixes where the
        /// list sits: between the six ints and isOpen.
        /// </summary>
        private List<ServerMineRankInfo> _ranks = new List<ServerMineRankInfo>();
        private int _robbedTimes;
        private int _robMaxTimes;
        private int _gainedInvadeScore;
        private int _invadeMaxScore;
        private int _gaindDefenseScore;
        private int _defenseMaxScore;
        private bool _isOpen;

        public ResCrossMineInfoMessage()
		{
		}
		
		/** 已抢夺次数 **/
		public int robbedTimes
        {
            get { return _robbedTimes; }
            set { _robbedTimes = value; }
        }
		
		/** 抢夺次数上限 **/
		public int robMaxTimes
        {
            get { return _robMaxTimes; }
            set { _robMaxTimes = value; }
        }
		
		/** 获取的伐恶积分 **/
		public int gainedInvadeScore
        {
            get { return _gainedInvadeScore; }
            set { _gainedInvadeScore = value; }
        }
		
		/** 伐恶积分上限 **/
		public int invadeMaxScore
        {
            get { return _invadeMaxScore; }
            set { _invadeMaxScore = value; }
        }
		
		/** 获取的守护积分 **/
		public int gaindDefenseScore
        {
            get { return _gaindDefenseScore; }
            set { _gaindDefenseScore = value; }
        }
		
		/** 守护积分上限 **/
		public int defenseMaxScore
        {
            get { return _defenseMaxScore; }
            set { _defenseMaxScore = value; }
        }
		
		public List<ServerMineRankInfo> ranks
        {
            get { return _ranks; }
            set { _ranks = value; }
        }
		
		/** 是否已开启 **/
		public bool isOpen
        {
            get { return _isOpen; }
            set { _isOpen = value; }
        }

        protected override bool writing()
        {
            writeShort(ranks.Count);
            for(int i = 0; i < ranks.Count; i++)
            {
                writeBean(ranks[i]);
            }
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 115200;
        }
        
        public string getQueue()
        {
            return null;
        }
        
        public string getServer()
        {
            return null;
        }
/**ENDWITH**/

	    protected override bool reading()
	    {
            // The six ints come first, in pairs of a gained value followed by its cap: robs,
            // invade score, then defense score.
            robbedTimes = readInt();
            robMaxTimes = readInt();
            gainedInvadeScore = readInt();
            invadeMaxScore = readInt();
            gaindDefenseScore = readInt();
            defenseMaxScore = readInt();
            // The rank count is read as a short. A count of 0 leaves ranks empty and the next read
            // is isOpen, while each bean read is appended to the existing list.
            int _ranksCount = readShort();
            for(int i = 0; i < _ranksCount; i++)
            {
                ranks.Add(this.readBean<ServerMineRankInfo>());
            }
            // isOpen is reached only after every rank bean has been consumed. Each bean must
            // therefore read exactly the bytes it was sent, or this flag is taken from the wrong
            // place.
            isOpen = readBool();
            return true;
        }
        
	}
}
