/*
 * Sends a list of RecordSkill beans under id 600033 as a short count followed by the beans.
 * reading() reads that count and appends that many beans to skills.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ResSkillsMessage : Message
    {
        private List<RecordSkill> _skills = new List<RecordSkill>();
        public ResSkillsMessage() { }
        public List<RecordSkill> skills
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
        public override int getId()
        {
            return 600033;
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
            int count_skills;
            count_skills = readShort();
            for (int a = 0; a < count_skills; a++)
            {
                skills.Add(readBean<RecordSkill>());
            }
            return true;
        }
        protected override bool writing()
        {
            // The prefix comes from skills.Count at the moment of writing, so it always matches
            // the beans written after it. An empty list writes only the count 0.
            writeShort(skills.Count);
            for (int a = 0; a < skills.Count; a++)
            {
                writeBean(skills[a]);
            }
            return true;
        }
    }
}
