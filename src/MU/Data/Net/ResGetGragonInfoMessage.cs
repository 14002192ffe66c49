/*
 * Carries the full dragon state. It holds the level, the level exp, the stage exp and the shown
 * dragon id, then a list of unlocked skill ids and a list of PlayerDragonInfo beans. Writing and
 * reading use the same order: int, long, long, int, then each list as a short count followed by
 * its items.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    /**
     * 获取龙信息返回
     **/
	public class ResGetGragonInfoMessage : Message
	{
        /// <summary>
        /// Declared first but sent last, after the unlocked skill ids. Only writing and reading fix
        /// the wire order.
        /// </summary>
        private List<PlayerDragonInfo> _list = new List<PlayerDragonInfo>();
        private int _level;
        private long _dragonExp;
        /// <summary>
        /// The two exp values are both longs sent back to back, so a swap between them would go
        /// unnoticed at read time.
        /// </summary>
        private long _dragonGradeExp;
        private int _showDragonId;
        private List<int> _unLockSkill = new List<int>();

        public ResGetGragonInfoMessage()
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
		
		/** 当前龙进阶经验 * */
		public long dragonGradeExp
        {
            get { return _dragonGradeExp; }
            set { _dragonGradeExp = value; }
        }
		
		/** 造型 0未显示 * */
		public int showDragonId
        {
            get { return _showDragonId; }
            set { _showDragonId = value; }
        }
		
		/** 解锁技能id * */
		public List<int> unLockSkill
        {
            get { return _unLockSkill; }
            set { _unLockSkill = value; }
        }
		
		/** 龙信息 * */
		public List<PlayerDragonInfo> list
        {
            get { return _list; }
            set { _list = value; }
        }

        protected override bool writing()
        {
            writeInt(level);
            writeLong(dragonExp);
            writeLong(dragonGradeExp);
            writeInt(showDragonId);
            // Two counted lists follow in a row. For example, skills [3, 7] and one dragon go out
            // as count 2, ints 3 and 7, count 1, then that dragon bean's fields.
            writeShort(unLockSkill.Count);
            for(int i = 0; i < unLockSkill.Count; i++)
            {
                writeInt(unLockSkill[i]);
            }
            writeShort(list.Count);
            for(int i = 0; i < list.Count; i++)
            {
                writeBean(list[i]);
            }
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 137201;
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
            dragonGradeExp = readLong();
            showDragonId = readInt();
            int _unLockSkillCount = readShort();
            for(int i = 0; i < _unLockSkillCount; i++)
            {
                unLockSkill.Add(readInt());
            }
            // The second count is read only after all the skill ints are consumed. Each bean is
            // appended to list, which stays empty on a count of 0.
            int _listCount = readShort();
            for(int i = 0; i < _listCount; i++)
            {
                list.Add(this.readBean<PlayerDragonInfo>());
            }
            return true;
        }
        
	}
}
