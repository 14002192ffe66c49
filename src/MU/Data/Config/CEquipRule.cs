/*
 * Holds one q_equip_rule row: two ints stored directly and one string kept as an index. The
 * CfgBean reading hook fills them in a fixed order.
 */
using System;

namespace MU.Data.Config
{
    public class CEquipRule : CfgBean
    {
        public CEquipRule()
        {
        }

        public static string TableName = "q_equip_rule";

        private int _q_id;
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }

        private int idx_q_equip_resource;
        private String _q_equip_resource;
        public String q_equip_resource
        {
            // An assigned non-null value is returned as is. Otherwise the getter calls GetString
            // with the index stored by reading, and it does so on every get, because the result is
            // never written back.
            get { return _q_equip_resource == null ? GetString(idx_q_equip_resource) : _q_equip_resource; }
            set { _q_equip_resource = value; }
        }

        private int _q_horselev;
        public int q_horselev
        {
            get { return _q_horselev; }
            set { _q_horselev = value; }
        }

        protected override bool reading()
        {
            _q_id = readInt();
            idx_q_equip_resource = ReadStringIdx();
            _q_horselev = readInt();
            return true;
        }
    }
}
