/*
 * Message with id 128201 that carries two longs (playerId, then target) and an int needDuration,
 * written and read in that order.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class ResLostTowerStartGatherMessage : Message
    {
        private long _playerId;
        /// <summary>
        /// Both playerId and target are 64-bit, and playerId comes first on the wire. Swapping
        /// their order on one side would swap their values on the other.
        /// </summary>
        private long _target;
        /// <summary>
        /// The only 32-bit field, sent last. No unit for it is fixed by this code.
        /// </summary>
        private int _needDuration;
        public long playerId
        {
            get
            {
                return _playerId;
            }
            set
            {
                _playerId = value;
            }
        }
        public long target
        {
            get
            {
                return _target;
            }
            set
            {
                _target = value;
            }
        }
        public int needDuration
        {
            get
            {
                return _needDuration;
            }
            set
            {
                _needDuration = value;
            }
        }
        #region Reading and Writing
        /// <summary>
        /// Wire order: long, long, int.
        /// </summary>
        protected override bool writing()
        {
            /*in playerId*/
            writeLong(playerId);
            /*in target*/
            writeLong(target);
            /*in needDuration*/
            writeInt(needDuration);
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 128201;
        }
        public string getQueue()
        {
            return null;
        }
        public string getServer()
        {
            return null;
        }
        #endregion
        #region Reading and Writing
        /// <summary>
        /// Reads the two longs and then the int, in writing()'s order.
        /// </summary>
        protected override bool reading()
        {
            this.playerId = this.readLong();
            this.target = this.readLong();
            this.needDuration = this.readInt();
            return true;
        }
        #endregion
    }
}
