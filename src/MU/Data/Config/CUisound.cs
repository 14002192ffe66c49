/*
 * Maps one UI sound record onto properties: an int id, a q_spriteid string resolved by index
 * through GetString unless an override is set, and an int q_soundid.
 */
using MU.Data.Config;
namespace MU.Data.Config
{
    public class CUisound: CfgBean
    {
        public static string TableName = "q_uisound";

        public int q_id
        {
            get
            {
                return _q_id;
            }
            set
            {
                _q_id = value;
            }
        }

        public string q_spriteid
        {
            get
            {
                // q_spriteid is text resolved by index, while q_soundid is a plain int, so the two
                // are read and returned differently.
                return _q_spriteid == null? GetString(idx_q_spriteid): _q_spriteid;
            }
            set
            {
                _q_spriteid = value;
            }
        }

        public int q_soundid
        {
            get
            {
                return _q_soundid;
            }
            set
            {
                _q_soundid = value;
            }
        }

        private int _q_id;

        private int idx_q_spriteid;
        private string _q_spriteid;

        private int _q_soundid;

        /// <summary>
        /// Reads run as int, string index, int. Swapping the two int lines would exchange the id
        /// and sound values without any error.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            idx_q_spriteid = ReadStringIdx();
            _q_soundid = readInt();
            return true;
        }
    }
}
