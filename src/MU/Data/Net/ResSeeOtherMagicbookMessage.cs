/*
 * Bundles two ints and three lists under id 600027: starExp, level, then lists of
 * MagicAttrInfoBean, RecordSkillBean and MagicbookStepInfo. writing() emits the two ints, then for
 * each list a short count followed by its beans. reading() walks the same sequence, appending
 * beans to attr, skills and stepInfos. Each list has its own count prefix, which is how the reader
 * knows where one list ends and the next begins.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ResSeeOtherMagicbookMessage : Message
    {
        private int _starExp;
        private int _level;
        private List<MagicAttrInfoBean> _attr = new List<MagicAttrInfoBean>();
        private List<RecordSkillBean> _skills = new List<RecordSkillBean>();
        private List<MagicbookStepInfo> _stepInfos = new List<MagicbookStepInfo>();
        public ResSeeOtherMagicbookMessage() { }
        public int starExp
        {
            get
            {
                return (_starExp);
            }
            set
            {
                _starExp = value;
            }
        }
        public int level
        {
            get
            {
                return (_level);
            }
            set
            {
                _level = value;
            }
        }
        public List<MagicAttrInfoBean> attr
        {
            get
            {
                return (_attr);
            }
            set
            {
                _attr = value;
            }
        }
        public List<RecordSkillBean> skills
        {
            get
            {
                return (_skills);
            }
            set
            {
                _skills = value;
            }
        }
        public List<MagicbookStepInfo> stepInfos
        {
            get
            {
                return (_stepInfos);
            }
            set
            {
                _stepInfos = value;
            }
        }
        public override int getId()
        {
            return 600027;
        }
        public string getQueue()
        {
            return null;
        }
        public string getServer()
        {
            return null;
        }
        /// <summary>
        /// Each count must be read right before its own list, since the three lists sit back to
        /// back. With 2 attributes, 0 skills and 1 step the stream is int, int, short 2, bean,
        /// bean, short 0, short 1, bean; the zero count simply skips the skills loop.
        /// </summary>
        protected override bool reading()
        {
            int count_attr;
            int count_skills;
            int count_stepInfos;
            starExp = readInt();
            level = readInt();
            count_attr = readShort();
            // Beans are appended, so a reused instance keeps any earlier entries in front of the
            // newly read ones. The same holds for skills and stepInfos below.
            for (int a = 0; a < count_attr; a++)
            {
                attr.Add(readBean<MagicAttrInfoBean>());
            }
            count_skills = readShort();
            for (int a = 0; a < count_skills; a++)
            {
                skills.Add(readBean<RecordSkillBean>());
            }
            count_stepInfos = readShort();
            for (int a = 0; a < count_stepInfos; a++)
            {
                stepInfos.Add(readBean<MagicbookStepInfo>());
            }
            return true;
        }
        /// <summary>
        /// Each count prefix is taken from the list's current Count, so it always matches the
        /// number of beans written after it. The order of the three lists must stay the same as in
        /// reading().
        /// </summary>
        protected override bool writing()
        {
            writeInt(starExp);
            writeInt(level);
            writeShort(attr.Count);
            for (int a = 0; a < attr.Count; a++)
            {
                writeBean(attr[a]);
            }
            writeShort(skills.Count);
            for (int a = 0; a < skills.Count; a++)
            {
                writeBean(skills[a]);
            }
            writeShort(stepInfos.Count);
            for (int a = 0; a < stepInfos.Count; a++)
            {
                writeBean(stepInfos[a]);
            }
            return true;
        }
    }
}
