/*
 * Holds one energy stone's type, level, quality and experience as plain values.
 */
using MU.Define;
using MU.Data.Config;
using MU.Common;
using MU.Data.Net;
using MU.Manager;
using MU.Ring;

namespace MU.Base.Ring
{
    public class DiamondData
    {
        public int v_type;          // 能量石类型
        public int v_level;         // 能量石等级
        public int v_quality;       // 能量石品质<诅咒属性>
        public int v_exp;           // 能量石经验
    }
}
