/*
 * Provides one lazily created shared instance exposing a network-logic object and a data model;
 * its constructor does no setup, so both fields are left as freshly constructed.
 */
using Core.Net;
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle
{
    public class EragonMgr
    {
        static EragonMgr m_Instance;
        public EragonNetLogic V_NetLogic = new EragonNetLogic();
        public EragonModel V_Model = new EragonModel();

        private EragonMgr()
        {

        }

        public static EragonMgr GetInstance()
        {
            if (m_Instance == null)
                m_Instance = new EragonMgr();
            return m_Instance;
        }
    }
}
