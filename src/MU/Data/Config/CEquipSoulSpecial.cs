/*
 * Models one q_equip_soul_special row of five ints and two strings. reading stores the ints
 * directly but keeps only indexes for q_missionone and q_property, whose getters turn those
 * indexes into text through the base GetString on demand.
 */
using System;

namespace MU.Data.Config
{
    public class CEquipSoulSpecial : CfgBean
    {
        public CEquipSoulSpecial()
        {
        }

        public static string TableName = "q_equip_soul_special";

        private int _q_id;
        public int q_id
        {
            get { return _q_id; }
            set { _q_id = value; }
        }

        private int _q_equip;
        public int q_equip
        {
            get { return _q_equip; }
            set { _q_equip = value; }
        }

        private int idx_q_missionone;
        private String _q_missionone;
        public String q_missionone
        {
            // Looks the string up anew on each get unless a setter has supplied a non-null value;
            // the lookup result is never stored in _q_missionone.
            get { return _q_missionone == null ? GetString(idx_q_missionone) : _q_missionone; }
            set { _q_missionone = value; }
        }

        private int _q_missiontwo;
        public int q_missiontwo
        {
            get { return _q_missiontwo; }
            set { _q_missiontwo = value; }
        }

        private int idx_q_property;
        private String _q_property;
        public String q_property
        {
            get { return _q_property == null ? GetString(idx_q_property) : _q_property; }
            set { _q_property = value; }
        }

        private int _q_name;
        public int q_name
        {
            get { return _q_name; }
            set { _q_name = value; }
        }

        private int _q_color;
        public int q_color
        {
            get { return _q_color; }
            set { _q_color = value; }
        }

        /// <summary>
        /// Interleaves int and index reads in one fixed order: id, equip, missionone index,
        /// missiontwo, property index, name, color. q_missionone holds text, while the neighbouring
        /// q_missiontwo is an int.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            _q_equip = readInt();
            idx_q_missionone = ReadStringIdx();
            _q_missiontwo = readInt();
            idx_q_property = ReadStringIdx();
            _q_name = readInt();
            _q_color = readInt();
            return true;
        }
    }
}
