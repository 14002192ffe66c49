/*
 * Holds one q_equip_soul_normal row: three ints read directly and one string, q_base, kept as an
 * index and resolved through GetString only when its getter runs.
 */
using System;

namespace MU.Data.Config
{
    public class CEquipSoulNormal : CfgBean
    {
        public CEquipSoulNormal()
        {
        }

        public static string TableName = "q_equip_soul_normal";

        private int _q_id;
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }

        private int _q_level;
        public int q_level
        {
            get { return _q_level; }
            set { _q_level = value; }
        }

        private int _q_goal;
        public int q_goal
        {
            get { return _q_goal; }
            set { _q_goal = value; }
        }

        private int idx_q_base;
        private String _q_base;
        public String q_base
        {
            // A non-null assigned value wins, and assigning null falls back to the indexed string:
            // set "a" and get returns "a", then set null and get returns GetString(idx_q_base)
            // again.
            get { return _q_base == null ? GetString(idx_q_base) : _q_base; }
            set { _q_base = value; }
        }

        protected override bool reading()
        {
            _q_id = readInt();
            _q_level = readInt();
            _q_goal = readInt();
            idx_q_base = ReadStringIdx();
            return true;
        }
    }
}
