/*
 * Reports a level-up. The body holds the new level as an int, the exp as a long, then a short
 * count and that many unlocked skill ids as ints. Writing and reading follow that order.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    /**
     * 龙升级
     **/
	public class ResDragonUpLevelMessage : Message
	{
        private int _level;
        private long _dragonExp;
        /// <summary>
        /// Starts empty, and reading appends to it, so a freshly read message holds exactly the ids
        /// sent. A count of 0 leaves it empty.
        /// </summary>
        private List<int> _unLockSkill = new List<int>();

        public ResDragonUpLevelMessage()
		{
		}
		
		/** 当前龙等级 * */
		public int level
        {
            get { return _level; }
            set { _level = value; }
        }
		
		/** 当前龙经验 * */
		public long dragonExp
        {
            get { return _dragonExp; }
            set { _dragonExp = value; }
        }
		
		/** 新解锁技能 * */
		public List<int> unLockSkill
        {
            get { return _unLockSkill; }
            set { _unLockSkill = value; }
        }

        protected override bool writing()
        {
            writeInt(level);
            writeLong(dragonExp);
            // The count must fit a short for reading to loop the right number of times. A negative
            // count read back runs the loop zero times.
            writeShort(unLockSkill.Count);
            for(int i = 0; i < unLockSkill.Count; i++)
            {
                writeInt(unLockSkill[i]);
            }
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 137204;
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
            level = readInt();
            dragonExp = readLong();
            int _unLockSkillCount = readShort();
            for(int i = 0; i < _unLockSkillCount; i++)
            {
                unLockSkill.Add(readInt());
            }
            return true;
        }
        
	}
}
