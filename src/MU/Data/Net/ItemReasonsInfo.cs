/*
 * Holds one item record as a Bean, a long itemId followed by three ints, and serializes it field
 * by field through the Bean base writers and readers. The layout is simply the call order in
 * writing, which reading replays exactly.
 */
namespace MU.Data.Net
{
    public class ItemReasonsInfo : Bean
    {
        private long _itemId;

        private int _itemModelId;

        private int _itemNum;

        private int _itemReasons;

        public ItemReasonsInfo() { }
        #region Getter & Setter
          
        public long itemId
        {
            get { return this._itemId; }
            set { this._itemId = value; }
        }
        
        public int itemModelId
        {
            get { return this._itemModelId; }
            set { this._itemModelId = value; }
        }
        
        public int itemNum
        {
            get { return this._itemNum; }
            set { this._itemNum = value; }
        }
        
        public int itemReasons
        {
            get { return this._itemReasons; }
            set { this._itemReasons = value; }
        }
        #endregion
        /// <summary>
        /// Layout is one long, then itemModelId, itemNum and itemReasons as ints; the long comes
        /// first, so moving it would shift every later read.
        /// </summary>
        protected override bool  writing()
        {
            writeLong(itemId);
            writeInt(itemModelId);
            writeInt(itemNum);
            writeInt(itemReasons);
            return true;
        }
        protected override bool  reading()
        {
            itemId = readLong();
            itemModelId = readInt();
            itemNum = readInt();
            itemReasons = readInt();
            return true;
        }
    }
}
