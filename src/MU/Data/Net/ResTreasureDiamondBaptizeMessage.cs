/*
 * Sends a ring type int followed by a TreasureDiamondInfo bean, and reads them back in that order.
 * ResTreasureDiamondRemoveSealMessage and ResTreasureDiamondUpLevMessage share this layout, so
 * only the int from getId tells the three apart.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///返回钻戒洗练结果
    ///
    ///
    ///@version generate
    ///</summary>
    public class ResTreasureDiamondBaptizeMessage : Message
    {
        ///<summary>
        ///戒指类型
        ///</summary>
        private int _type;
        ///<summary>
        ///戒指
        ///</summary>
        private TreasureDiamondInfo _ringInfo;

        public ResTreasureDiamondBaptizeMessage()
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

        public TreasureDiamondInfo ringInfo
        {
            get
            {
                return this._ringInfo;
            }
            set
            {
                this._ringInfo = value;
            }
        }

        /// <summary>
        /// ringInfo starts null and is passed to writeBean unchecked, so assign it before writing.
        /// The bean adds three ints after the type.
        /// </summary>
        protected override bool writing()
        {

            writeInt(type);
            writeBean(ringInfo);

            return true;
        }

        public override int getId()
        {
            return 700320;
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

            type = readInt();
            ringInfo = readBean<TreasureDiamondInfo>();

            return true;
        }
    }
}
