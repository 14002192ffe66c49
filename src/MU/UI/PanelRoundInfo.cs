using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// Round panel of the tower-defence dungeon: shows the current round, and starts building a
    /// tower at an npc through the build bar (TipsCallGuard). While the bar runs, auto fight is off;
    /// the state it had is kept in m_OldFightState, which the bar restores when it is stopped.
    /// </summary>
    public class PanelRoundInfo : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_RoundLabel;
        [SerializeField]
        private TipsCallGuard m_CallGuardTips;

        /// <summary>Auto-fight state before the current build started.</summary>
        public bool m_OldFightState;

        public void F_SetRound(int pCurRound, int pMaxRound)
        {
            m_RoundLabel.text = string.Format("{0}/{1}", pCurRound, pMaxRound);
        }

        /// <summary>
        /// Starts building at npc pNpcId: the bar shows pText and fills in pTime seconds; a build
        /// already running is left alone.
        /// </summary>
        public void F_StartBuildTower(long pNpcId, string pText, float pTime)
        {
            BattleMgr battle = BattleMgr.GetInstance();
            if (battle.m_IsBuildTower)
            {
                return;
            }
            battle.m_IsBuildTower = true;
            m_OldFightState = battle.V_UserModel.V_AutoFightState;
            battle.V_UserModel.V_AutoFightState = false;
            m_CallGuardTips.F_InitTipsInfo(pNpcId, pText, pTime, this);
        }

        /// <summary>
        /// Stops a build that has not sent its request yet (e.g. the player moved).
        /// </summary>
        public void F_StopBuildTower()
        {
            m_CallGuardTips.F_Stop();
        }
    }
}
