/*
 * Holds one row of soul ring levels: reading() fills level, a 64-bit experience value, and minimum
 * and maximum attack in that order, and the properties pass them through unchanged.
 */
using UnityEngine;
using MU.Data.Config;

namespace MU.Data.Config
{
    public class CSoulringAttribute : CfgBean
    {
        public static string TableName = "q_soulring_attribute";

        private int  _q_level;
        /// <summary>
        /// long, so a value such as 3,000,000,000, which exceeds int range, fits here.
        /// </summary>
        private long _q_exp;
        private int  _q_attack_min;
        private int  _q_attack_max;

        public int  q_level                        { get { return _q_level; } set { _q_level = value; } }
        public long q_exp                          { get { return _q_exp; } set { _q_exp = value; } }
        public int  q_attack_min                   { get { return _q_attack_min; } set { _q_attack_min = value; } }
        public int  q_attack_max                   { get { return _q_attack_max; } set { _q_attack_max = value; } }

        /// <summary>
        /// Four reads in order: int, long, int, int. It returns true unconditionally.
        /// </summary>
        protected override bool reading()
        {
            _q_level                      = readInt();
            _q_exp                        = readLong();
            _q_attack_min                 = readInt();
            _q_attack_max                 = readInt();
            return true;
        }
    }
}
