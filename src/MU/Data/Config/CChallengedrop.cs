/*
 * Config row for q_challengedrop holding two integer columns, which reading() takes from the
 * reader in order, q_id first, and always reports as successful.
 */
namespace MU.Data.Config
{
    public class CChallengedrop : CfgBean
    {
        public static  string  TableName = "q_challengedrop";
        private int _q_id;
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }
        private int _q_eheartexp;
        public int q_eheartexp
        {
            get { return _q_eheartexp; }
            set { _q_eheartexp = value; }
        }
        protected override  bool reading()
        {
            _q_id = readInt();
            _q_eheartexp = readInt();
            return true;
        }
    }
}
