/*
 * Holds one q_newrole_defaultvalue row: reading() fills an int, then a string index, and
 * q_pre_ring resolves that index through GetString unless a string was assigned.
 */
namespace MU.Data.Config
{
    public class CNewroleDefaultvalue : CfgBean
    {
        private int _q_job;
        private int idx_q_pre_ring; 
        private string _q_pre_ring;
        public static string TableName = "q_newrole_defaultvalue";
       
        public int q_job { get { return _q_job; } set { _q_job = value; } }
        public string q_pre_ring {get { return _q_pre_ring != null ? _q_pre_ring : GetString(idx_q_pre_ring); } set { _q_pre_ring = value; }}
        protected override bool reading()
        {
            _q_job = readInt(); 
            idx_q_pre_ring = ReadStringIdx(); 
            return true;
        }
    }
}
