/*
 * Message with id 128202 whose whole body is one int rage value, written by writing() and read
 * back by reading().
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class ResLostTowerRageMessage : Message
    {
        /// <summary>
        /// The only field, so the body is a single 32-bit int.
        /// </summary>
        private int _rage;
        public int rage
        {
            get
            {
                return _rage;
            }
            set
            {
                _rage = value;
            }
        }
        #region Reading and Writing
        /// <summary>
        /// Writes just rage; reading() consumes the same int.
        /// </summary>
        protected override bool writing()
        {
            /*in rage*/
            writeInt(rage);
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 128202;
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
        protected override bool reading()
        {
            this.rage = this.readInt();
            return true;
        }
        #endregion
    }
}
