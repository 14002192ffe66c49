/*
 * Holds one q_paycall row: reading() fills three int columns and then a string index, which
 * q_discount resolves through GetString unless a string was set.
 */
namespace MU.Data.Config
{
    public class CPaycall : CfgBean
    {
        private int _q_id;
        private int _q_time;
        private int _q_pay;
        private int idx_q_discount; 
        private string _q_discount;
        public static string TableName = "q_paycall";
       
        public int q_id { get { return _q_id; } set { _q_id = value; } }
        public int q_time { get { return _q_time; } set { _q_time = value; } }
        public int q_pay { get { return _q_pay; } set { _q_pay = value; } }
        /// <summary>
        /// q_discount is text, not a number, so it comes back as a string resolved from
        /// idx_q_discount.
        /// </summary>
        public string q_discount {get { return _q_discount != null ? _q_discount : GetString(idx_q_discount); } set { _q_discount = value; }}
        protected override bool reading()
        {
            _q_id = readInt(); 
            _q_time = readInt(); 
            _q_pay = readInt(); 
            idx_q_discount = ReadStringIdx(); 
            return true;
        }
    }
}
