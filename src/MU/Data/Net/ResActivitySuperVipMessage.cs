/*
 * Holds a rechargeNum int and three strings (pictureUrl, name and contact), and serializes them as
 * one int followed by the three strings in that order; reading consumes them the same way.
 */
namespace MU.Data.Net
{
    public class ResActivitySuperVipMessage : Message 
    {
        private int _rechargeNum;

        private string _pictureUrl;

        private string _name;

        private string _contact;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResActivitySuperVipMessage()
        {
        }

        public int rechargeNum
        {
            get { return _rechargeNum; }
            set
            {
                _rechargeNum = value;
            }
        }

        public string pictureUrl
        {
            get { return _pictureUrl; }
            set
            {
                _pictureUrl = value;
            }
        }

        public string name
        {
            get { return _name; }
            set
            {
                _name = value;
            }
        }

        public string contact
        {
            get { return _contact; }
            set
            {
                _contact = value;
            }
        }

        /// <summary>
        /// The three strings are written back to back, so their order must match reading exactly.
        /// All three share one type, so a swap would not fail but would silently move one string
        /// into another field, for example name into contact.
        /// </summary>
        protected override bool writing()
        {
            this.writeInt(this.rechargeNum);
            this.writeString(this.pictureUrl);
            this.writeString(this.name);
            this.writeString(this.contact);

            return true;
        }

        /// <summary>
        /// Returns a constant id, identical for all instances.
        /// </summary>
        public override int getId()
        {
            return 700098;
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
            this.rechargeNum = this.readInt();
            this.pictureUrl = this.readString();
            this.name = this.readString();
            this.contact = this.readString();

            return true;
        }
    }

}
