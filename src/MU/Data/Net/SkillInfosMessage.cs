/*
 * Message with an Int32 defaultSkill followed by a list of SkillInfo beans. writing sends
 * defaultSkill, then the count via writeShort, then each bean. reading takes them back in that
 * order and appends the decoded beans to skills.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class SkillInfosMessage : Message
    {

        private Int32 _defaultSkill;
        public Int32 defaultSkill
        {
            get { return _defaultSkill; }
            set { _defaultSkill = value; }
        }
        private List<SkillInfo> _skills = new List<SkillInfo>();
        public List<SkillInfo> skills
        {
            get { return _skills; }
            set { _skills = value; }
        }



        public SkillInfosMessage()
        {
        }
        protected override bool writing()
        {
            writeInt(defaultSkill);
            writeShort(skills.Count);
            for (int i = 0; i < skills.Count; i++)
            {
                writeBean(skills[i]);
            }
            return true;
        }


        public override int getId()
        {
            return 107101;
        }

        public string getQueue()
        {
            return null;
        }

        public string getServer()
        {
            return null;
        }

        protected override bool reading()
        {
            this.defaultSkill = readInt();
            // For example, two skills arrive as defaultSkill, then the count 2, then two SkillInfo
            // payloads. Entries already in skills are kept, and the two new ones are added after
            // them.
            List<SkillInfo> skillsTemp = new List<SkillInfo>();
            int skillsSize = readShort();
            for (int i = 0; i < skillsSize; i++)
            {
                var tempbean = this.readBean<SkillInfo>();
                skillsTemp.Add(tempbean);
            }
            {
                skills.AddRange(skillsTemp);
            }
            return true;
        }

    }

}
