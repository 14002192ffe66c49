/*
 * Fills one dungeon row from its config and keeps selection exclusive among the rows sharing the
 * same transform parent. F_Refresh must run before the row is used: it stores the config, sets the
 * labels and clears the highlight. F_SetParent supplies the window that receives the selected
 * dungeon's config, and F_SetIdx sets the shown number separately.
 */
using MU.Data.Config;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// One dungeon of the hero-spirit dungeon list (WinEudemonDungeon): its number, name and
    /// entry level (red while the player is below it). Selecting it (a click, or the window's
    /// default choice) highlights it alone in its list and shows its details in the window.
    /// </summary>
    public class EudemonDungeonItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UILabel m_LevelLabel;
        [SerializeField]
        private UILabel m_IdxLabel;
        [SerializeField]
        private GameObject m_SelectObj;

        private CDungeonBase m_Cfg;
        private WinEudemonDungeon m_Parent;
        private int m_Idx;
        private bool m_IsSelect;

        /// <summary>Lowest level that may enter the dungeon.</summary>
        public int V_EnterLv
        {
            // Before F_Refresh has stored a config this reports 0.
            get { return m_Cfg != null ? m_Cfg.q_level_min : 0; }
        }

        public CDungeonBase V_Cfg
        {
            get { return m_Cfg; }
        }

        public bool V_IsSelect
        {
            get { return m_IsSelect; }
        }

        public void F_Refresh(CDungeonBase pCfg)
        {
            m_Cfg = pCfg;
            m_NameLabel.text = pCfg.q_name;
            int userLv = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Level;
            // Red only when strictly below the minimum: at level 30 with q_level_min 40 the label
            // reads "[ff0000]Lv.40[-]", and at level 40 it reads plain "Lv.40".
            m_LevelLabel.text = userLv < pCfg.q_level_min
                ? string.Format("[ff0000]Lv.{0}[-]", pCfg.q_level_min)
                : string.Format("Lv.{0}", pCfg.q_level_min);
            // Clearing here never notifies the window, because a deselect returns before the
            // sibling and parent steps.
            F_SetSelect(false);
        }

        public void F_SetParent(WinEudemonDungeon pParent)
        {
            m_Parent = pParent;
        }

        public void F_SetIdx(int pIdx)
        {
            m_Idx = pIdx;
            m_IdxLabel.text = pIdx.ToString();
        }

        public int V_Idx
        {
            get { return m_Idx; }
        }

        public void F_SetSelect(bool pSelect)
        {
            m_IsSelect = pSelect;
            if (m_SelectObj != null)
            {
                m_SelectObj.SetActive(pSelect);
            }
            // Deselecting stops here, which also ends the recursion when a sibling is cleared
            // through F_SetSelect(false) below.
            if (!pSelect)
            {
                return;
            }
            Transform list = transform.parent;
            if (list != null)
            {
                for (int i = 0; i < list.childCount; i++)
                {
                    EudemonDungeonItem other = list.GetChild(i).GetComponent<EudemonDungeonItem>();
                    // Only siblings already marked selected are cleared, and this row is skipped,
                    // so its own highlight stays on.
                    if (other != null && other != this && other.m_IsSelect)
                    {
                        other.F_SetSelect(false);
                    }
                }
            }
            // Without a parent set, selecting only changes the highlights.
            if (m_Parent != null)
            {
                m_Parent.F_SetSelectInfo(m_Cfg);
            }
        }

        private void OnClick()
        {
            // Clicking the row that is already selected does nothing, so the window is not sent
            // the same config again.
            if (!m_IsSelect)
            {
                F_SetSelect(true);
            }
        }
    }
}
