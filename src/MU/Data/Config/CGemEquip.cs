/*
 * Holds one q_gem_equip row keyed by a string q_id, with three ints and a second string,
 * q_consume. Both strings are stored as indexes and looked up through GetString when their getters
 * run.
 */
using System;

namespace MU.Data.Config
{
    public class CGemEquip : CfgBean
    {
        public CGemEquip()
        {
        }

        public static string TableName = "q_gem_equip";

        private int idx_q_id;
        private String _q_id;
        public String q_id
        {
            // Unless a value is assigned, each read of the key makes a fresh GetString call, so
            // code that compares ids repeatedly repeats the lookup every time.
            get { return _q_id == null ? GetString(idx_q_id) : _q_id; }
            set { _q_id = value; }
        }

        private int _q_gem_num;
        public int q_gem_num
        {
            get { return _q_gem_num; }
            set { _q_gem_num = value; }
        }

        private int _q_gem_type;
        public int q_gem_type
        {
            get { return _q_gem_type; }
            set { _q_gem_type = value; }
        }

        private int _q_num;
        public int q_num
        {
            get { return _q_num; }
            set { _q_num = value; }
        }

        private int idx_q_consume;
        private String _q_consume;
        public String q_consume
        {
            get { return _q_consume == null ? GetString(idx_q_consume) : _q_consume; }
            set { _q_consume = value; }
        }

        protected override bool reading()
        {
            // Starts with ReadStringIdx because the key is a string, then reads three ints and the
            // q_consume index; returns true.
            idx_q_id = ReadStringIdx();
            _q_gem_num = readInt();
            _q_gem_type = readInt();
            _q_num = readInt();
            idx_q_consume = ReadStringIdx();
            return true;
        }
    }
}
