/*
 * Carries the guild panel state for the war. The body is a list of CrossGuildInfo beans, the own
 * guild's rank, and three byte flags for declaring, fighting and reward. Writing and reading share
 * one order: a short count, each bean, an int rank, then the declareStatus, warStatus and
 * hasReward bytes.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    /**
     * 砍杀令战盟界面返回
     **/
	public class ResCrossGuildWarGuildPanelMessage : Message
	{
        private List<CrossGuildInfo> _guilds = new List<CrossGuildInfo>();
        private int _myGuildOrder;
        private byte _declareStatus;
        private byte _warStatus;
        /// <summary>
        /// This flag has three values, 0 to 2. The hasReward of the declare panel message has only
        /// two, so the two must not be treated alike.
        /// </summary>
        private byte _hasReward;

        public ResCrossGuildWarGuildPanelMessage()
		{
		}
		
		/** 我方战盟信息,取战盟名称、等级 **/
		public List<CrossGuildInfo> guilds
        {
            get { return _guilds; }
            set { _guilds = value; }
        }
		
		/** 我的战盟排名 **/
		public int myGuildOrder
        {
            get { return _myGuildOrder; }
            set { _myGuildOrder = value; }
        }
		
		/** 战盟战宣战状态(0:不可宣战, 1:可宣战) **/
		public byte declareStatus
        {
            get { return _declareStatus; }
            set { _declareStatus = value; }
        }
		
		/** 战盟战战斗状态(0:战盟战未开启, 1:战盟战开启) **/
		public byte warStatus
        {
            get { return _warStatus; }
            set { _warStatus = value; }
        }
		
		/** 是否可领取排名奖励(0:不可领取, 1:可领取 2:已领取)，每日23:00清零 **/
		public byte hasReward
        {
            get { return _hasReward; }
            set { _hasReward = value; }
        }

        protected override bool writing()
        {
            // The count is sent as a short, then each bean through writeBean. Reading relies on
            // this count to know where the list stops.
            writeShort(guilds.Count);
            for(int i = 0; i < guilds.Count; i++)
            {
                writeBean(guilds[i]);
            }
            writeInt(myGuildOrder);
            writeByte(declareStatus);
            writeByte(warStatus);
            writeByte(hasReward);
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 117201;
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
            // Reads the count, then appends that many beans to the list. After the loop, the rank
            // is an int and the three flags are one byte each, in the same order as writing.
            int _guildsCount = readShort();
            for(int i = 0; i < _guildsCount; i++)
            {
                guilds.Add(this.readBean<CrossGuildInfo>());
            }
            myGuildOrder = readInt();
            declareStatus = readByte();
            warStatus = readByte();
            hasReward = readByte();
            return true;
        }
        
	}
}
