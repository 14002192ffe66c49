/*
 * Holds one row of eight integer columns as a CfgBean. reading() fills them in declaration order
 * with readInt, and the properties give direct get and set access with no text indexes or lookups
 * involved. Changing the order of the reads changes which value lands in which property.
 */
namespace MU.Data.Config
{
    public class CMineRecord: CfgBean
    {
        public static string TableName = "q_mine_record";
        private int _q_id;
        private int _q_type;
        private int _q_level_min;
        private int _q_level_max;
        private int _q_stall;
        private int _q_number;
        private int _q_random_id;
        private int _q_random_number;

        public int q_id
        {
           get { return _q_id; }
           set { _q_id = value; }
        }
        public int q_type
        {
           get { return _q_type; }
           set { _q_type = value; }
        }
        public int q_level_min
        {
           get { return _q_level_min; }
           set { _q_level_min = value; }
        }
        public int q_level_max
        {
           get { return _q_level_max; }
           set { _q_level_max = value; }
        }
        public int q_stall
        {
           get { return _q_stall; }
           set { _q_stall = value; }
        }
        public int q_number
        {
           get { return _q_number; }
           set { _q_number = value; }
        }
        public int q_random_id
        {
           get { return _q_random_id; }
           set { _q_random_id = value; }
        }
        public int q_random_number
        {
           get { return _q_random_number; }
           set { _q_random_number = value; }
        }
        /// <summary>
        /// Reads exactly eight integers. q_level_min and q_level_max are stored as read, with no
        /// check that the minimum does not exceed the maximum.
        /// </summary>
        protected override bool reading()
		{
			_q_id= readInt();
			_q_type= readInt();
			_q_level_min= readInt();
			_q_level_max= readInt();
			_q_stall= readInt();
			_q_number= readInt();
			_q_random_id= readInt();
			_q_random_number= readInt();
	        return true;
		}
    }
}
