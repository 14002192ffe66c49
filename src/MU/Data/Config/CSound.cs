/*
 * Holds one row of the sound table: an id, a path, and integer playback settings. reading() takes
 * nine values in order. The path is stored as an index and only turned into text when q_path is
 * read and no path string has been assigned. All other values are plain integers exposed through
 * get/set properties.
 */
using UnityEngine;
using MU.Data.Config;

namespace MU.Data.Config
{
    public class CSound : CfgBean
    {
        public static string TableName = "q_sound";

        private int    _q_id;
        /// <summary>
        /// Index for the path text; GetString resolves it on each q_path read while _q_path is
        /// null.
        /// </summary>
        private int    idx_q_path;
        private string _q_path;
        /// <summary>
        /// Stored as an int, so any value can sit here even though only 0 and 1 are meaningful to
        /// the column.
        /// </summary>
        private int    _q_loop;
        private int    _q_volume_acquiescent;
        private int    _q_time;
        private int    _q_replace_level;
        private int    _q_limit;
        private int    _q_thineffect;
        /// <summary>
        /// Read last, after _q_thineffect. It is a separate column from _q_volume_acquiescent,
        /// which is read fourth, so the two can hold different values.
        /// </summary>
        private int    _q_volume;

        public int    q_id                         { get { return _q_id; } set { _q_id = value; } }
        /// <summary>音效路径</summary>
        public string q_path                       { get { return _q_path == null ? GetString(idx_q_path) : _q_path; } set { _q_path = value; } }
        /// <summary>是否循环　0/1</summary>
        public int    q_loop                       { get { return _q_loop; } set { _q_loop = value; } }
        /// <summary>播放音量</summary>
        public int    q_volume_acquiescent         { get { return _q_volume_acquiescent; } set { _q_volume_acquiescent = value; } }
        /// <summary>音效时间(单位：ms)</summary>
        public int    q_time                       { get { return _q_time; } set { _q_time = value; } }
        /// <summary>是否替换播放中等级音效 替换值越大表示该音效越优先 0不替换 1,2,3…（ms）</summary>
        public int    q_replace_level              { get { return _q_replace_level; } set { _q_replace_level = value; } }
        /// <summary>规定时间内同时播放个数</summary>
        public int    q_limit                      { get { return _q_limit; } set { _q_limit = value; } }
        /// <summary>特效音标记</summary>
        public int    q_thineffect                 { get { return _q_thineffect; } set { _q_thineffect = value; } }
        /// <summary>播放音量</summary>
        public int    q_volume                     { get { return _q_volume; } set { _q_volume = value; } }

        /// <summary>
        /// The path index is the only non-integer read. Moving it changes which column every
        /// following field receives.
        /// </summary>
        protected override bool reading()
        {
            _q_id                         = readInt();
            // Keeps the index only; no text is fetched during reading.
            idx_q_path                    = ReadStringIdx();
            _q_loop                       = readInt();
            _q_volume_acquiescent         = readInt();
            _q_time                       = readInt();
            _q_replace_level              = readInt();
            _q_limit                      = readInt();
            _q_thineffect                 = readInt();
            _q_volume                     = readInt();
            return true;
        }
    }
}
