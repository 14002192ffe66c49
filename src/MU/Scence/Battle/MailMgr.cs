/*
 * Lazily creates one shared instance that owns a MailNetLogic and a MailModel, both built with it.
 * Callers reach mail networking and data through GetInstance().
 */
using UnityEngine;
using Core;
using Core.Net.Sockets;
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle
{
    public class MailMgr
    {
        private static MailMgr m_Instance = null;

        public MailNetLogic V_NetLogic = new MailNetLogic();
        public MailModel V_Model = new MailModel();

        private MailMgr()
        {
        }

        public static MailMgr GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new MailMgr();
            }

            return m_Instance;
        }
    }
}
