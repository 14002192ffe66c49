/*
 * Pairs a model id with a count as a Bean of two ints, written and read back in the order modelId,
 * then num.
 */
namespace MU.Data.Net
{
    public class ItemUseInfo : Bean
    {
        private int _modelId;

        private int _num;

        public ItemUseInfo() { }
        #region Getter & Setter
          
        public int modelId
        {
            get { return this._modelId; }
            set { this._modelId = value; }
        }
        
        public int num
        {
            get { return this._num; }
            set { this._num = value; }
        }
        #endregion
        protected override bool  writing()
        {
            writeInt(modelId);
            writeInt(num);
            return true;
        }
        /// <summary>
        /// Mirrors writing; swapping these two reads would silently exchange the two values.
        /// </summary>
        protected override bool  reading()
        {
            modelId = readInt();
            num = readInt();
            return true;
        }
    }
}
