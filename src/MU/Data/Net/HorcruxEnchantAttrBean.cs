/*
 * Carries three ints, attrNo, attrValue and progress, which writing and reading handle in that
 * fixed order. It travels as an element of HorcruxBean's enchantAttrs list through writeBean and
 * readBean.
 */
namespace MU.Data.Net
{
    public class HorcruxEnchantAttrBean : Bean
    {
        private int _attrNo;
        private int _attrValue;
        private int _progress;
        public HorcruxEnchantAttrBean()
        {
        }

        public int attrNo
        {
            get
            {
                return _attrNo;
            }
            set
            {
                _attrNo = value;
            }
        }

        public int attrValue
        {
            get
            {
                return _attrValue;
            }
            set
            {
                _attrValue = value;
            }
        }

        public int progress
        {
            get
            {
                return _progress;
            }
            set
            {
                _progress = value;
            }
        }

        /// <summary>
        /// These three writes are the whole payload of one list element, so adding a field here
        /// changes the size of every element inside a HorcruxBean.
        /// </summary>
        protected override bool writing()
        {
            writeInt(attrNo);
            writeInt(attrValue);
            writeInt(progress);
            return true;
        }

        protected override bool reading()
        {
            attrNo = readInt();
            attrValue = readInt();
            progress = readInt();
            return true;
        }
    }
}
