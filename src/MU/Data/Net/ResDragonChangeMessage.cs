/*
 * Reports a change to one dragon. The body holds the stage exp as a long, one nested
 * PlayerDragonInfo bean, and a list of newly unlocked skill ids. Writing and reading share that
 * order, with the skill list sent as a short count followed by ints.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    /**
     * 龙信息改变
     **/
	public class ResDragonChangeMessage : Message
	{
        private long _dragonGradeExp;
        /// <summary>
        /// Has no default instance. It stays null until it is set or until reading assigns the bean
        /// it reads.
        /// </summary>
        private PlayerDragonInfo _playerDragonInfo;
        private List<int> _unLockSkill = new List<int>();

        public ResDragonChangeMessage()
		{
		}
		
		/** 龙阶级经验 * */
		public long dragonGradeExp
        {
            get { return _dragonGradeExp; }
            set { _dragonGradeExp = value; }
        }
		
		public PlayerDragonInfo playerDragonInfo
        {
            get { return _playerDragonInfo; }
            set { _playerDragonInfo = value; }
        }
		
		/** 新解锁技能 * */
		public List<int> unLockSkill
        {
            get { return _unLockSkill; }
            set { _unLockSkill = value; }
        }

        protected override bool writing()
        {
            writeLong(dragonGradeExp);
            // The nested bean writes its own id, grade and skill list in place. Its bytes
            // therefore sit between the exp and the unlock count.
            writeBean(playerDragonInfo);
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
            return 137203;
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
            dragonGradeExp = readLong();
            playerDragonInfo = this.readBean<PlayerDragonInfo>();
            // The second count is read only after the whole nested bean, including its own skill
            // list, has been consumed. The two skill lists are read separately and never merged.
            int _unLockSkillCount = readShort();
            for(int i = 0; i < _unLockSkillCount; i++)
            {
                unLockSkill.Add(readInt());
            }
            return true;
        }
        
	}
}
