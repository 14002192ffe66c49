/*
 * Sends a totem id int followed by a TotemEquipInfo bean, and reads them back in that order.
 * ResTotemStrengthenMessage has the same layout, so only the int from getId separates them.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///返回图腾装备装载
    ///
    ///@version generate
    ///</summary>
    public class ResTotemWearMessage : Message
    {
        ///<summary>
        ///图腾ID
        ///</summary>
        private int _totemId;
        ///<summary>
        ///装备数据
        ///</summary>
        private TotemEquipInfo _equipInfo;

        public ResTotemWearMessage()
        {
        }

        public int totemId
        {
            get
            {
                return this._totemId;
            }
            set
            {
                this._totemId = value;
            }
        }

        public TotemEquipInfo equipInfo
        {
            get
            {
                return this._equipInfo;
            }
            set
            {
                this._equipInfo = value;
            }
        }

        /// <summary>
        /// equipInfo starts null and is handed to writeBean as is. Set it before writing, and keep
        /// the int ahead of the variable-length bean.
        /// </summary>
        protected override bool writing()
        {

            writeInt(totemId);
            writeBean(equipInfo);

            return true;
        }

        public override int getId()
        {
            return 528316;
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

            totemId = readInt();
            equipInfo = readBean<TotemEquipInfo>();

            return true;
        }
    }
}
