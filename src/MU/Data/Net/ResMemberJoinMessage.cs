/*
 * Message with one MemberInfo bean as its entire payload. writing passes it to writeBean, reading
 * assigns the bean returned by readBean, and getId returns the constant identifier.
 */
namespace MU.Data.Net
{
    public class ResMemberJoinMessage : Message
    {
        private MemberInfo _memberInfo;
        public ResMemberJoinMessage()
        {
        }

        public MemberInfo memberInfo
        {
            get
            {
                return _memberInfo;
            }
            set
            {
                _memberInfo = value;
            }
        }

        protected override bool writing()
        {
            writeBean(memberInfo);
            return true;
        }
        public override int getId()
        {
            return 730343;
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
            // Assigning the read bean replaces any MemberInfo previously set on this instance.
            memberInfo = readBean<MemberInfo>();
            return true;
        }

    }
}
