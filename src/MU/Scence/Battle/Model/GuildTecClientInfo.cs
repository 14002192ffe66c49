/*
 * Plain data record pairing a guild tech skill's study state and attribute range with its current
 * and next banner tech config.
 */
using MU.Data.Config;

namespace MU.Scence.Battle.Model
{
    public class GuildTecClientInfo
    {
        public int skillId;
        public bool isStudy;
        public int type;
        public int attributeMin;
        public int attributeMax;
        public CBannerTec curBannerTec;
        public CBannerTec nextBannerTec;
    }
}
