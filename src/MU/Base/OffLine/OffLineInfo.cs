/*
 * Holds offline time state: the usable time, the time already used, an on/off flag, a map id and a
 * position byte. F_SetOffLineInfo replaces all of these at once. F_SetUseOffLine changes only the
 * flag and leaves the times and map as they were. Apart from the public V_definedPos, the state is
 * exposed through read-only properties.
 */
using MU.Data.Config;
using MU.Data.Net;
using MU.Entity;
using MU.Manager;
using MU.Property;
using MU.Define;
using MU.Common;

namespace MU.Base.OffLine
{
    public class OffLineInfo
    {
        private long m_CanUseTime;

        private long m_NowUseTime;

        private bool m_UseOffLine;

        private int m_MapId;

        public byte V_definedPos;


        public OffLineInfo()
        {

        }

        public long V_CanUseTime
        {
            get { return  m_CanUseTime; }
        }

        public long V_NowUseTime
        {
            get { return m_NowUseTime; }
        }


        public bool V_UseOffLine
        {
            get { return m_UseOffLine; }
        }



        public int V_MapId
        {
            get { return m_MapId; }
        }


        public void F_SetOffLineInfo(long pCanUseTime,long pNowUseTime,bool pIsUse,int pMapId,byte definedPos)
        {
            m_CanUseTime = pCanUseTime;
            m_NowUseTime = pNowUseTime;
            m_UseOffLine = pIsUse;
            m_MapId = pMapId;
            V_definedPos = definedPos;
        }

        public void F_SetUseOffLine(bool pIsUse)
        {
            m_UseOffLine = pIsUse;
        }

    }
}
