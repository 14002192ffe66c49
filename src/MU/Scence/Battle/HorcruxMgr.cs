/*
 * Keeps one lazily built manager exposing a Horcrux model and network logic; building it calls the
 * network logic's F_InitEvent once.
 */
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle
{
    public class HorcruxMgr
    {
       static HorcruxMgr m_instance;

       public HorcruxModel V_model=new HorcruxModel();
       public HorcruxNetLogic V_net = new HorcruxNetLogic();


       private HorcruxMgr()
        {
            V_net.F_InitEvent();
        }

       public static HorcruxMgr F_GetInstance()
        {
            if (m_instance == null)
                m_instance = new HorcruxMgr();
            return m_instance;
        }
    }
}
