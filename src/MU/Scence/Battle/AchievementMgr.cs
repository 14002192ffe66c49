/*
 * Lazily created singleton that holds one achievement net logic and one achievement model, both
 * created together with the manager and reached through GetInstance.
 */
using MU.Define;
using MU.Entity;
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;
using UnityEngine;
using Core.Timer;
using MU.Scence.Plot;
using MU.Data.Config;

namespace MU.Scence.Battle
{
    /// <summary>
    /// 成就系统管理器
    /// </summary>
    public class AchievementMgr
    {
        private static AchievementMgr m_Instance;
        public Logic.AchievementNetLogic V_NetLogic = new AchievementNetLogic();
        public Model.AchievementModel V_Model = new AchievementModel();
        private AchievementMgr()
        {

        }

        public static AchievementMgr GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new AchievementMgr();
            }

            return m_Instance;
        }
    }
}
