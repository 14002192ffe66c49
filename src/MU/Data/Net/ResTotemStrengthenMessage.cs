/*
 * Sends a totem id int followed by a TotemEquipInfo bean, and reads them in the same order. getId
 * reports a fixed int for this class.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///返回图腾强化
    ///
    ///@version generate
    ///</summary>
    public class ResTotemStrengthenMessage : Message
    {
        ///<summary>
        ///图腾ID
        ///</summary>
        private int _totemId;
        ///<summary>
        ///装备强化信息
        ///</summary>
        private TotemEquipInfo _info;

        public ResTotemStrengthenMessage()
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

        /// <summary>
        /// Starts null. Set it before writing, because it is passed straight to writeBean.
        /// </summary>
        public TotemEquipInfo info
        {
            get
            {
                return this._info;
            }
            set
            {
                this._info = value;
            }
        }

        /// <summary>
        /// The int must come before the bean. The bean's length depends on its own attribute count,
        /// so the reader can find the int only by reading it first.
        /// </summary>
        protected override bool writing()
        {

            writeInt(totemId);
            writeBean(info);

            return true;
        }

        public override int getId()
        {
            return 528314;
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
            info = readBean<TotemEquipInfo>();

            return true;
        }
    }
}
