/*
 * Carries three integers for one item model as a Bean: writing emits itemModelId, time and
 * publicTime in that order, and reading fills them back in the same order, so the two methods must
 * always change together.
 */
namespace MU.Data.Net
{
    public class ItemCoolDown : Bean
    {
        private int _itemModelId;

        private int _time;

        private int _publicTime;

        public ItemCoolDown() { }
        #region Getter & Setter
          
        public int itemModelId
        {
            get { return this._itemModelId; }
            set { this._itemModelId = value; }
        }
        
        public int time
        {
            get { return this._time; }
            set { this._time = value; }
        }
        
        public int publicTime
        {
            get { return this._publicTime; }
            set { this._publicTime = value; }
        }
        #endregion
        /// <summary>
        /// Any new field has to be written at the same position that reading takes it from, or
        /// every later value shifts.
        /// </summary>
        protected override bool  writing()
        {
            writeInt(itemModelId);
            writeInt(time);
            writeInt(publicTime);
            return true;
        }
        protected override bool  reading()
        {
            itemModelId = readInt();
            time = readInt();
            publicTime = readInt();
            return true;
        }
    }
}
