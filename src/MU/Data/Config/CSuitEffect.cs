/*
 * Holds one row of suit skill effects: seven integers and one effect text column, read by
 * reading() in that order. q_effect_id returns a setter-assigned string when non-null and
 * otherwise looks up its stored index through GetString on every access.
 */
using UnityEngine;
using MU.Data.Config;

namespace MU.Data.Config
{
    public class CSuitEffect : CfgBean
    {
        public static string TableName = "q_suit_effect";

        private int    _q_id;
        private int    _q_suit;
        private int    _q_type;
        private int    _q_num;
        /// <summary>
        /// Plain integer columns with no further handling here; reading() fills them in the order
        /// _q_blink_id, _q_blink_id02, _q_blink_ratio.
        /// </summary>
        private int    _q_blink_id;
        private int    _q_blink_id02;
        private int    _q_blink_ratio;
        /// <summary>
        /// Index for the effect text, which is read after all seven integers.
        /// </summary>
        private int    idx_q_effect_id;
        private string _q_effect_id;

        public int    q_id                         { get { return _q_id; } set { _q_id = value; } }
        /// <summary>套装ID</summary>
        public int    q_suit                       { get { return _q_suit; } set { _q_suit = value; } }
        /// <summary>技能类型\r\n1-4</summary>
        public int    q_type                       { get { return _q_type; } set { _q_type = value; } }
        /// <summary>技能触发概率(万分比)</summary>
        public int    q_num                        { get { return _q_num; } set { _q_num = value; } }
        public int    q_blink_id                   { get { return _q_blink_id; } set { _q_blink_id = value; } }
        public int    q_blink_id02                 { get { return _q_blink_id02; } set { _q_blink_id02 = value; } }
        public int    q_blink_ratio                { get { return _q_blink_ratio; } set { _q_blink_ratio = value; } }
        /// <summary>
        /// Although the name reads like an id, this is text. The getter resolves the index unless a
        /// string was assigned.
        /// </summary>
        public string q_effect_id                  { get { return _q_effect_id == null ? GetString(idx_q_effect_id) : _q_effect_id; } set { _q_effect_id = value; } }

        /// <summary>
        /// Reads seven integers and then one text index; it always returns true.
        /// </summary>
        protected override bool reading()
        {
            _q_id                         = readInt();
            _q_suit                       = readInt();
            _q_type                       = readInt();
            _q_num                        = readInt();
            _q_blink_id                   = readInt();
            _q_blink_id02                 = readInt();
            _q_blink_ratio                = readInt();
            idx_q_effect_id               = ReadStringIdx();
            return true;
        }
    }
}
