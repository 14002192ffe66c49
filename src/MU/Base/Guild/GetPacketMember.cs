/*
 * Holds one member's line in a red packet result, copied from a PlayerInfoforRedPacket; m_Num
 * takes the money field and m_Optimal is true when isBest is positive.
 */
using MU.Data.Net;

namespace MU.Base.Guild
{
    public class GetPacketMember
    {
        public long m_PlayerId;
        public int m_Job;
        public string m_Name = string.Empty;
        public int m_Num;
        public bool m_Optimal;

        public GetPacketMember()
        {
        }

        public void F_Init(PlayerInfoforRedPacket Info)
        {
            m_PlayerId = Info.playerId;
            m_Job = Info.job;
            m_Name = Info.name;
            m_Num = Info.money;
            m_Optimal = Info.isBest > 0 ? true : false;
        }
    }
}
