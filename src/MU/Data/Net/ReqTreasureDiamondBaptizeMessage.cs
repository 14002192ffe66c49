/*
 * Sends a ring type and an item model id, both ints, written and read in that order. getId reports
 * a fixed int for this class.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///请求使用钻戒洗练石
    ///
    ///
    ///@version generate
    ///</summary>
    public class ReqTreasureDiamondBaptizeMessage : Message
    {
        ///<summary>
        ///戒指类型
        ///</summary>
        private int _type;
        ///<summary>
        ///道具 modelId
        ///</summary>
        private int _itemModelId;

        public ReqTreasureDiamondBaptizeMessage()
        {
        }

        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        public int itemModelId
        {
            get
            {
                return this._itemModelId;
            }
            set
            {
                this._itemModelId = value;
            }
        }

        /// <summary>
        /// Both fields are ints. If they were swapped on only one side, the payload would still
        /// decode without error, but type and itemModelId would trade values.
        /// </summary>
        protected override bool writing()
        {

            writeInt(type);
            writeInt(itemModelId);

            return true;
        }

        public override int getId()
        {
            return 720430;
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

            // Must follow the same order as writing: type first, then itemModelId.
            type = readInt();
            itemModelId = readInt();

            return true;
        }
    }
}
