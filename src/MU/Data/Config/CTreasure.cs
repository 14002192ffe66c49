/*
 * Maps one treasure record onto typed properties. Four ints (lv, quality, num, rare step) are
 * stored directly, and two string columns are kept as indexes that their getters resolve through
 * GetString unless an override has been set. The class has no id property, and its first column
 * read is q_lv.
 */
using MU.Data.Config;
namespace MU.Data.Config
{
    public class CTreasure: CfgBean
    {
        public static string TableName = "q_treasure";

        public int q_lv
        {
            get
            {
                return _q_lv;
            }
            set
            {
                _q_lv = value;
            }
        }

        public int q_quality
        {
            get
            {
                return _q_quality;
            }
            set
            {
                _q_quality = value;
            }
        }

        public string q_append
        {
            get
            {
                // Without an override, every get resolves the stored index again. Assigning null
                // brings the lookup back, while an empty string stays in place as an override.
                return _q_append == null? GetString(idx_q_append): _q_append;
            }
            set
            {
                _q_append = value;
            }
        }

        public int q_num
        {
            get
            {
                return _q_num;
            }
            set
            {
                _q_num = value;
            }
        }

        public int q_rare_step
        {
            get
            {
                return _q_rare_step;
            }
            set
            {
                _q_rare_step = value;
            }
        }

        public string q_rare_itembox
        {
            get
            {
                return _q_rare_itembox == null? GetString(idx_q_rare_itembox): _q_rare_itembox;
            }
            set
            {
                _q_rare_itembox = value;
            }
        }

        private int _q_lv;

        private int _q_quality;

        private int idx_q_append;
        private string _q_append;

        private int _q_num;

        private int _q_rare_step;

        private int idx_q_rare_itembox;
        private string _q_rare_itembox;

        /// <summary>
        /// Reads run as int, int, string index, int, int, string index. The order of these lines
        /// alone decides which value reaches which field, since no call names a column.
        /// </summary>
        protected override bool reading()
        {
            _q_lv = readInt();
            _q_quality = readInt();
            idx_q_append = ReadStringIdx();
            _q_num = readInt();
            _q_rare_step = readInt();
            idx_q_rare_itembox = ReadStringIdx();
            return true;
        }
    }
}
