/*
 * Shows one entry of the temple list: the required level, a lock when the player's level is below
 * it, and the boss name and head icon of the monster whose id is the dungeon's completion target.
 * WinTwillightTemple creates the entries, passes itself to each through F_SetParent, and reads
 * V_EnterLv when choosing a default. F_SetSelect sets the toggle and reports the selected config
 * back to the window.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Common;
using MU.Data.Config;
using MU.Scence.Battle;
using MU.Manager;
using MU.Tool;
using MU.UI.Base;
using System;

namespace MU.UI
{
    public class TwillightTempleItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_LvLabel;

        [SerializeField]
        private UILabel m_LvDescLabel;

        [SerializeField]
        private UIToggle m_Tog;

        [SerializeField]
        private GameObject m_Lock;

        [SerializeField]
        private UILabel m_NameLabel;

        [SerializeField]
        private UISprite m_LvSp;

        [SerializeField]
        private UITexture m_BossTex;

        CDungeonBase m_Cfg;
        WinTwillightTemple m_Parent;

        /// <summary>
        /// Set only when the entry is unlocked. A locked entry keeps its earlier value (0 on a
        /// fresh entry), and WinTwillightTemple.SetDefaultSelect compares that value with the
        /// player's level.
        /// </summary>
        int m_EnterLv;
        public int V_EnterLv
        {
            get { return m_EnterLv; }
        }

        public void F_Refresh(CDungeonBase cfg)
        {
            m_Cfg = cfg;
            if (BattleMgr.GetInstance().V_UserModel.V_Level >= cfg.q_level_min)
            {
                m_EnterLv = cfg.q_level_min;
                m_LvLabel.text = cfg.q_level_min.ToString();
                m_Lock.SetActive(false);
            }
            else
            {
                m_LvLabel.text = cfg.q_level_min.ToString();
                m_Lock.SetActive(true);
            }

            Util.F_SetLevelState(cfg.q_level_min, m_LvSp, m_LvLabel, true);

            SetBossInfo();
        }

        void SetBossInfo()
        {
            int monsterId = 0;
            // If the completion target is not a number, or the monster id has no config, the name
            // and icon are left unchanged.
            if (Int32.TryParse(m_Cfg.q_complete_target, out monsterId))
            {
                var cfg = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(monsterId, EM_MonsterType.None);
                if (cfg != null)
                {
                    m_NameLabel.text = cfg.q_name;
                    TextureAtlas.GetInstance().F_SetTexture(m_BossTex, EM_ResPathStyle.MonsterHeadIcon, cfg.q_head_resid);
                }
            }
        }

        public void F_SetParent(WinTwillightTemple parent)
        {
            m_Parent = parent;
        }

        public void F_SetSelect(bool isSel)
        {
            m_Tog.value = isSel;
            // Deselecting only clears the toggle; the window is told about a selection only, and
            // only after F_SetParent has run.
            if (isSel && m_Parent != null)
            {
                m_Parent.F_SetSelectInfo(m_Cfg);
            }
        }
    }
}
