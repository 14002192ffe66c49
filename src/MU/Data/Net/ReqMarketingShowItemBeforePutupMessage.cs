/*
 * Message with id 740209 whose whole body is one int model id, written by writing() and read back
 * by reading().
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class ReqMarketingShowItemBeforePutupMessage : Message
    {
        /// <summary>
        /// Sent as a 32-bit int. MarketingPreviewBeforePutupBean also carries an int modelId, which
        /// is likewise written with writeInt.
        /// </summary>
        private int _modelId;
        public int modelId
        {
            get
            {
                return _modelId;
            }
            set
            {
                _modelId = value;
            }
        }
        #region Reading and Writing
        /// <summary>
        /// The body is this single int; reading() reads it back.
        /// </summary>
        protected override bool writing()
        {
            /*in modelId*/
            writeInt(modelId);
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 740209;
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
            this.modelId = this.readInt();
            return true;
        }
        #endregion
    }
}
