/*
 * Holds one row of the q_interserver_answer table: reading() takes an integer id and two string
 * indices in a fixed order, and the text properties resolve those indices through GetString until
 * a setter stores a string directly.
 */
namespace MU.Data.Config
{
    public class CInterserverAnswer : CfgBean
    {
        private int _q_id;
        private int idx_q_question;
        private string _q_question;

        private int idx_q_answer;
        private string _q_answer;

        public static string TableName = "q_interserver_answer";
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }

        /// <summary>
        /// 问题
        /// </summary>
        public string q_question
        {
            // An assigned non-null string wins; otherwise the index captured in reading() is
            // looked up on every get.
            get { return _q_question == null ? GetString(idx_q_question) : _q_question; }
            set { _q_question = value; }
        }

        /// <summary>
        /// 答案
        /// </summary>
        public string q_answer
        {
            get { return _q_answer == null ? GetString(idx_q_answer) : _q_answer; }
            set { _q_answer = value; }
        }

        protected override bool reading()
        {
            _q_id = readInt();
            idx_q_question = ReadStringIdx();
            idx_q_answer = ReadStringIdx();
            return true;
        }

    }
}
