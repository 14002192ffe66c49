/*
 * Maps one record with an int id and five string columns (a topic and four answers) onto
 * properties. reading() stores only an index for each string, and each getter resolves that index
 * through GetString unless its setter has stored a non-null override.
 */
using MU.Data.Config;
namespace MU.Data.Config
{
    public class CTruthwords: CfgBean
    {
        public static string TableName = "q_truthwords";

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

        public string q_topic
        {
            get
            {
                return _q_topic == null? GetString(idx_q_topic): _q_topic;
            }
            set
            {
                _q_topic = value;
            }
        }

        /// <summary>
        /// The four answers are separate columns with separate index and override fields, so
        /// setting one answer leaves the other three unchanged.
        /// </summary>
        public string q_answer1
        {
            get
            {
                return _q_answer1 == null? GetString(idx_q_answer1): _q_answer1;
            }
            set
            {
                _q_answer1 = value;
            }
        }

        public string q_answer2
        {
            get
            {
                return _q_answer2 == null? GetString(idx_q_answer2): _q_answer2;
            }
            set
            {
                _q_answer2 = value;
            }
        }

        public string q_answer3
        {
            get
            {
                return _q_answer3 == null? GetString(idx_q_answer3): _q_answer3;
            }
            set
            {
                _q_answer3 = value;
            }
        }

        public string q_answer4
        {
            get
            {
                return _q_answer4 == null? GetString(idx_q_answer4): _q_answer4;
            }
            set
            {
                _q_answer4 = value;
            }
        }

        private int _q_id;

        private int idx_q_topic;
        private string _q_topic;

        private int idx_q_answer1;
        private string _q_answer1;

        private int idx_q_answer2;
        private string _q_answer2;

        private int idx_q_answer3;
        private string _q_answer3;

        private int idx_q_answer4;
        private string _q_answer4;

        /// <summary>
        /// After the id, five string indexes are read in a row, in the order topic, answer1,
        /// answer2, answer3 and answer4. Swapping two of these lines would swap which stored text
        /// those properties return, with no error raised.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            idx_q_topic = ReadStringIdx();
            idx_q_answer1 = ReadStringIdx();
            idx_q_answer2 = ReadStringIdx();
            idx_q_answer3 = ReadStringIdx();
            idx_q_answer4 = ReadStringIdx();
            // Returns true unconditionally; nothing here checks whether any index is valid.
            return true;
        }
    }
}
