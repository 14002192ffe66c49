/*
 * Holds a type int, a playerId long and a statueId long, and serializes them as one int and two
 * longs in that order; reading restores them in the same order.
 */
namespace MU.Data.Net
{
    public class ResGiveToStatue : Message 
    {
        private int _type;

        private long _playerId;

        private long _statueId;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResGiveToStatue()
        {
        }

        public int type
        {
            get { return _type; }
            set
            {
                _type = value;
            }
        }

        public long playerId
        {
            get { return _playerId; }
            set
            {
                _playerId = value;
            }
        }

        public long statueId
        {
            get { return _statueId; }
            set
            {
                _statueId = value;
            }
        }

        /// <summary>
        /// playerId and statueId are both longs written back to back, so swapping them in only one
        /// method would exchange the two ids without any error.
        /// </summary>
        protected override bool writing()
        {
            this.writeInt(this.type);
            this.writeLong(this.playerId);
            this.writeLong(this.statueId);

            return true;
        }

        /// <summary>
        /// Returns a constant id for every instance.
        /// </summary>
        public override int getId()
        {
            return 139550;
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
            this.type = this.readInt();
            this.playerId = this.readLong();
            this.statueId = this.readLong();

            return true;
        }
    }

}
