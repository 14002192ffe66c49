/*
 * Holds one row of system messages: id, message text, a level range, a message type and a screen
 * position. reading() takes six values and keeps both text columns as indexes. The two text
 * properties return a non-null setter-assigned string first and otherwise look up their index
 * through GetString on each access.
 */
using UnityEngine;
using MU.Data.Config;

namespace MU.Data.Config
{
    public class CSystemmessage : CfgBean
    {
        public static string TableName = "q_systemmessage";

        private int    _q_id;
        /// <summary>
        /// Index for the message text, resolved through GetString while _q_system_message is null.
        /// </summary>
        private int    idx_q_system_message;
        private string _q_system_message;
        /// <summary>
        /// The minimum and maximum levels are two independent integers. Nothing here checks that
        /// the minimum is at most the maximum.
        /// </summary>
        private int    _q_min_level;
        private int    _q_max_level;
        private int    _q_screentype;
        /// <summary>
        /// The position is stored as a text index rather than an int, so q_site yields a string
        /// even where the column holds one of the numbered positions.
        /// </summary>
        private int    idx_q_site;
        private string _q_site;

        /// <summary>id.id的区间：参考moBinary.cs定义文件</summary>
        public int    q_id                         { get { return _q_id; } set { _q_id = value; } }
        /// <summary>系统消息.可以写文本的GUID%d</summary>
        public string q_system_message             { get { return _q_system_message == null ? GetString(idx_q_system_message) : _q_system_message; } set { _q_system_message = value; } }
        /// <summary>显示最低等级.最小等级</summary>
        public int    q_min_level                  { get { return _q_min_level; } set { _q_min_level = value; } }
        /// <summary>显示最高等级.最大等级</summary>
        public int    q_max_level                  { get { return _q_max_level; } set { _q_max_level = value; } }
        /// <summary>消息类型.消息类型</summary>
        public int    q_screentype                 { get { return _q_screentype; } set { _q_screentype = value; } }
        /// <summary>屏幕位置.0、屏幕中间，1、系统公告，2、小脚印，3、大脚印，4、屏幕下方，5、屏幕左边</summary>
        public string q_site                       { get { return _q_site == null ? GetString(idx_q_site) : _q_site; } set { _q_site = value; } }

        /// <summary>
        /// Reads one integer, one text index, three integers and a final text index. It always
        /// returns true.
        /// </summary>
        protected override bool reading()
        {
            _q_id                         = readInt();
            idx_q_system_message          = ReadStringIdx();
            _q_min_level                  = readInt();
            _q_max_level                  = readInt();
            _q_screentype                 = readInt();
            idx_q_site                    = ReadStringIdx();
            return true;
        }
    }
}
