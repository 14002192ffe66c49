/*
 * Carries the declare-war panel data for the cross-server guild war. The body is a list of
 * CrossGuildInfo beans, then the status, the declared guild, the reward flag, the score, the rank
 * and the can-declare flag. Writing and reading walk the same order: a short count, each guild
 * bean, then byte, long, byte, int, int and byte. Neither method sorts, so the list keeps exactly
 * the order in which it was sent.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    /**
     * 跨服砍杀令战盟宣战界面返回
     **/
	public class ResCrossGuildWarDeclarePanelMessage : Message
	{
        private List<CrossGuildInfo> _guilds = new List<CrossGuildInfo>();
        private byte _status;
        private long _bookedGuild;
        private byte _hasReward;
        private int _guildScore;
        private int _order;
        private byte _canDeclecare;

        public ResCrossGuildWarDeclarePanelMessage()
		{
		}
		
		/** 所有战盟列表(玩家所在战盟排第一个,剩余战盟按分数高低排序) **/
		public List<CrossGuildInfo> guilds
        {
            get { return _guilds; }
            set { _guilds = value; }
        }
		
		/** 战盟状态(1:报名, 2:匹配) **/
		public byte status
        {
            get { return _status; }
            set { _status = value; }
        }
		
		/** 已宣战战盟 0:无 **/
		public long bookedGuild
        {
            get { return _bookedGuild; }
            set { _bookedGuild = value; }
        }
		
		/** 是否已领取排名奖励(0:未领取 1:已领取) **/
		public byte hasReward
        {
            get { return _hasReward; }
            set { _hasReward = value; }
        }
		
		/** 战盟当前积分 **/
		public int guildScore
        {
            get { return _guildScore; }
            set { _guildScore = value; }
        }
		
		/** 战盟当前名次 **/
		public int order
        {
            get { return _order; }
            set { _order = value; }
        }
		
		/** 是否可宣战(0:不可 1:可) **/
		public byte canDeclecare
        {
            get { return _canDeclecare; }
            set { _canDeclecare = value; }
        }

        protected override bool writing()
        {
            // The guild count goes first as a short, so reading knows how many beans follow. The
            // list length must fit that range.
            writeShort(guilds.Count);
            for(int i = 0; i < guilds.Count; i++)
            {
                writeBean(guilds[i]);
            }
            writeByte(status);
            writeLong(bookedGuild);
            writeByte(hasReward);
            writeInt(guildScore);
            writeInt(order);
            writeByte(canDeclecare);
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 117202;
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
            // Beans are appended to the field-initialized list, so a reused instance would keep
            // earlier guilds. On a count of 0, reading goes straight to status.
            int _guildsCount = readShort();
            for(int i = 0; i < _guildsCount; i++)
            {
                guilds.Add(this.readBean<CrossGuildInfo>());
            }
            // After the list come six scalars whose widths must match writing exactly. A byte read
            // where a long was written would shift every later value.
            status = readByte();
            bookedGuild = readLong();
            hasReward = readByte();
            guildScore = readInt();
            order = readInt();
            canDeclecare = readByte();
            return true;
        }
        
	}
}
