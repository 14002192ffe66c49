/*
 * Sends one int ring type. ReqTreasureDiamondRemoveSealMessage has the same layout, so only the
 * int from getId tells them apart.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///请求突破宝石阶数
    ///
    ///
    ///@version generate
    ///</summary>
    public class ReqTreasureDiamondUpLevMessage : Message
    {
        ///<summary>
        ///戒指类型
        ///</summary>
        private int _type;

        public ReqTreasureDiamondUpLevMessage()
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

        /// <summary>
        /// The body is the type alone, written with writeInt.
        /// </summary>
        protected override bool writing()
        {

            writeInt(type);

            return true;
        }

        public override int getId()
        {
            return 720432;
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

            return true;
        }
    }
}
