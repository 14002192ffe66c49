/*
 * Holds one row of system settings: an id, a name, integer kind, value, open and hot flags, and
 * weekday and time-range text. reading() takes eight values and stores the three text columns as
 * indexes. Each text property returns a non-null setter-assigned string and otherwise resolves its
 * index through GetString on every read.
 */
using UnityEngine;
using MU.Data.Config;

namespace MU.Data.Config
{
    public class CSystemsetting : CfgBean
    {
        public static string TableName = "q_systemsetting";

        private int    _q_id;
        /// <summary>
        /// Index for the feature name text.
        /// </summary>
        private int    idx_q_name;
        private string _q_name;
        private int    _q_kind;
        private int    _q_value;
        /// <summary>
        /// The open flag and the hot flag are separate integer columns, read one after the other.
        /// </summary>
        private int    _q_on;
        private int    _q_hot;
        /// <summary>
        /// Index for the weekday text. The weekdays arrive as a string, not as parsed numbers.
        /// </summary>
        private int    idx_q_circle;
        private string _q_circle;
        /// <summary>
        /// Index for the time-range text, which is read last.
        /// </summary>
        private int    idx_q_time;
        private string _q_time;

        /// <summary>ID</summary>
        public int    q_id                         { get { return _q_id; } set { _q_id = value; } }
        /// <summary>功能\r\n字符:loc name</summary>
        public string q_name                       { get { return _q_name == null ? GetString(idx_q_name) : _q_name; } set { _q_name = value; } }
        /// <summary>种类</summary>
        public int    q_kind                       { get { return _q_kind; } set { _q_kind = value; } }
        /// <summary>参数</summary>
        public int    q_value                      { get { return _q_value; } set { _q_value = value; } }
        /// <summary>是否开启</summary>
        public int    q_on                         { get { return _q_on; } set { _q_on = value; } }
        /// <summary>是否热门</summary>
        public int    q_hot                        { get { return _q_hot; } set { _q_hot = value; } }
        /// <summary>周几开启\r\n1：星期一</summary>
        public string q_circle                     { get { return _q_circle == null ? GetString(idx_q_circle) : _q_circle; } set { _q_circle = value; } }
        /// <summary>时间段\r\n时~时</summary>
        public string q_time                       { get { return _q_time == null ? GetString(idx_q_time) : _q_time; } set { _q_time = value; } }

        /// <summary>
        /// Order: id, name index, four integers, then the two text indexes.
        /// </summary>
        protected override bool reading()
        {
            _q_id                         = readInt();
            idx_q_name                    = ReadStringIdx();
            _q_kind                       = readInt();
            _q_value                      = readInt();
            _q_on                         = readInt();
            _q_hot                        = readInt();
            idx_q_circle                  = ReadStringIdx();
            idx_q_time                    = ReadStringIdx();
            return true;
        }
    }
}
