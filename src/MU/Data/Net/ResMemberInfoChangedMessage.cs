/*
 * Message whose payload is one MemberInfo bean, written through writeBean and recreated with
 * readBean. getId returns its fixed type identifier.
 */
namespace MU.Data.Net
{
    public class ResMemberInfoChangedMessage : Message
    {
        private MemberInfo _memberInfo;
        public ResMemberInfoChangedMessage()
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
            // The payload has the same shape as ResMemberJoinMessage's, a single MemberInfo, so
            // only the identifier from getId separates the two.
            writeBean(memberInfo);
            return true;
        }
        public override int getId()
        {
            return 730342;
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
            memberInfo = readBean<MemberInfo>();
            return true;
        }

    }
}
