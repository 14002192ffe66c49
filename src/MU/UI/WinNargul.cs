/*
 * A dungeon activity window that never refuses to open and only plays the second-level effect. Its
 * two buttons run the inherited CommonCheck. When that passes and the inherited m_DungeonCfg is
 * set, they send either a team entry request with mode 1 or a quick entry request carrying only
 * the dungeon id.
 */
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;
using Core.Panel;
using MU.Data.Net;

namespace MU.UI
{
    public class WinNargul : WinDungeonActivityBase
    {
        public WinNargul()
        {

        }

        protected override void Start()
        {
            base.Start();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary> 检测是否能够打开窗口 </summary>
        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinNargul;
        }

        public void OnClickEnterTeam()
        {
            // Mode 1 is the same team mode WinMordor's team button sends.
            if (CommonCheck() && m_DungeonCfg != null)
            {
                DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(m_DungeonCfg.q_dungeonid, 1);
            }
        }

        public void OnClickAutoEnter()
        {
            if (CommonCheck() && m_DungeonCfg != null)
            {
                DungeonMgr.GetInstance().V_NetLogic.F_ReqQuickEnterDungeon(m_DungeonCfg.q_dungeonid);
            }
        }
    }
}
