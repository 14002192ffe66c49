/*
 * Message with id 136001 whose whole body is one int id, written by writing() and read back by
 * reading().
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class ReqMinetaskReceiveAwardMessage : Message
    {
        /// <summary>
        /// The only field, so the encoded body is a single 32-bit int.
        /// </summary>
        private int _id;
        public int id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        #region Reading and Writing
        /// <summary>
        /// Writes just the id; reading() reads the same int back.
        /// </summary>
        protected override bool writing()
        {
            /*in id*/
            writeInt(id);
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 136001;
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
            this.id = this.readInt();
            return true;
        }
        #endregion
    }
}
