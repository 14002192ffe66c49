/*
 * Message wrapping one SkillInfo bean. writing hands it to writeBean, and reading replaces skills
 * with a new SkillInfo from readBean. It holds a single bean, unlike the list in
 * SkillInfosMessage. getQueue and getServer return null.
 */
namespace MU.Data.Net
{
    public class SkillChangeMessage : Message
    {

        private SkillInfo _skills;
        public SkillInfo skills
        {
            get { return _skills; }
            set { _skills = value; }
        }



        public SkillChangeMessage()
        {
        }
        protected override bool writing()
        {
            writeBean(skills);
            return true;
        }


        public override int getId()
        {
            return 107107;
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
            {
                var tempbean = this.readBean<SkillInfo>();
                {
                    skills = tempbean;
                }
            }
            return true;
        }

    }

}
