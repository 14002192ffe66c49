/*
 * Keeps one lazily built TeamMgr that holds a TeamNetLogic and a TeamModel, and initializes the
 * net logic when the manager is created.
 */
using UnityEngine;

using MU.Scence.Battle.Model;
using MU.Scence.Battle.Logic;

namespace MU.Scence.Battle
{
    public class TeamMgr
    {
        static private TeamMgr _instance = null;
        public static TeamMgr GetInstance()
        {
            if (_instance == null)
            {
                _instance = new TeamMgr();
            }

            return _instance;
        }

        public TeamNetLogic V_NetLogic = new TeamNetLogic();
        public TeamModel V_Model = new TeamModel();

        private TeamMgr()
        {
            // Field initializers run before this body, so V_NetLogic already exists; F_Init runs
            // once, on the first GetInstance call.
            V_NetLogic.F_Init();
        }
    }
}
