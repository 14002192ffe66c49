/*
 * Pairs a playerId long with an itemId int and serializes them as one long followed by one int;
 * reading consumes them in the same order.
 */
namespace MU.Data.Net
{
    public class ResFireworkBroadcastMessage : Message 
    {
        private long _playerId;

        private int _itemId;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResFireworkBroadcastMessage()
        {
        }

        public long playerId
        {
            get { return _playerId; }
            set
            {
                _playerId = value;
            }
        }

        public int itemId
        {
            get { return _itemId; }
            set
            {
                _itemId = value;
            }
        }

        /// <summary>
        /// The long comes first. Writing the int first, or reading with a mismatched type at either
        /// position, would misalign both values.
        /// </summary>
        protected override bool writing()
        {
            this.writeLong(this.playerId);
            this.writeInt(this.itemId);

            return true;
        }

        /// <summary>
        /// Returns a constant id for all instances.
        /// </summary>
        public override int getId()
        {
            return 700125;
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
            this.playerId = this.readLong();
            this.itemId = this.readInt();

            return true;
        }
    }

}
