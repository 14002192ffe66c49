/*
 * Holds one dragon's id, stage and skill id list as a nested bean. It serializes them in a fixed
 * order: int id, int grade, a short count, then that many skill ids as ints. The message classes
 * below embed it, singly or in a list, through writeBean and readBean.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    /**
     * 玩家龙信息
     **/
	public class PlayerDragonInfo : Bean
	{
        private int _dragonId;
        private int _grade;
        private List<int> _skillId = new List<int>();

        public PlayerDragonInfo()
		{
		}
		
		/** 龙id * */
		public int dragonId
        {
            get { return _dragonId; }
            set { _dragonId = value; }
        }
		
		/** 升阶阶段 * */
		public int grade
        {
            get { return _grade; }
            set { _grade = value; }
        }
		
		/** 技能id集合 * */
		public List<int> skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }

        protected override bool writing()
        {
            writeInt(dragonId);
            writeInt(grade);
            writeShort(skillId.Count);
            for(int i = 0; i < skillId.Count; i++)
            {
                writeInt(skillId[i]);
            }
            return true;
        }

	    protected override bool reading()
	    {
            dragonId = readInt();
            grade = readInt();
            // Reading appends to the list the field already holds, so it expects a fresh instance.
            // A count of 0 leaves the list empty.
            int _skillIdCount = readShort();
            for(int i = 0; i < _skillIdCount; i++)
            {
                skillId.Add(readInt());
            }
            return true;
        }
	}
}
