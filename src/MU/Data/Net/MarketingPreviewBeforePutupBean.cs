/*
 * Carries one fixed-size record of a long id, an int model id and an int gold amount. writing()
 * encodes the three fields and reading() decodes them in the same order.
 * ResMarketingShowItemBeforePutupMessage decodes a list of these records.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    /// <summary>
    /// 上架预览显示每件物品的价钱
    /// </summary>
    public class MarketingPreviewBeforePutupBean : Bean
    {
        private long _id;
        private int _modelId;
        private int _gold;
        public long Id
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
        public int gold
        {
            get
            {
                return _gold;
            }
            set
            {
                _gold = value;
            }
        }
        #region Reading and Writing
        /// <summary>
        /// Writes a long, then two ints. Nothing on the wire marks which field is which, so
        /// reading() must take them back in exactly this order. Always returns true.
        /// </summary>
        protected override bool writing()
        {
            writeLong(Id);
            writeInt(modelId);
            writeInt(gold);
            return true;
        }
        #endregion
        #region Reading and Writing
        /// <summary>
        /// Mirrors writing(). A field added to one method has to be added at the same position in
        /// the other, or every later field is read from the wrong offset.
        /// </summary>
        protected override bool reading()
        {
            Id = readLong();
            this.modelId = this.readInt();
            this.gold = this.readInt();
            return true;
        }
        #endregion
    }
}
