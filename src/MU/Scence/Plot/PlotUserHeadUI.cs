/*
 * Shows the name, level and health of the PlotPlayer given to F_Init. The values are read fresh on
 * every refresh, and Update repeats the refresh every sixth frame, so hits show without any event.
 */
using Core.Panel;
using MU.Define;
using UnityEngine;

namespace MU.Scence.Plot
{
    /// <summary>
    /// The hero's head panel in a plot fight: name, level and health bar of the PlotPlayer.
    /// </summary>
    public class PlotUserHeadUI : BaseTabPanel
    {
        [SerializeField]
        private UILabel m_Name;
        [SerializeField]
        private UILabel m_Level;
        [SerializeField]
        private UISprite m_HpBar;
        [SerializeField]
        private UILabel m_HpText;

        private PlotPlayer m_Player;
        private bool m_bVisible;

        public void F_Init(PlotPlayer pPlayer)
        {
            m_Player = pPlayer;
            F_Refresh();
        }

        public void F_Refresh()
        {
            // Until F_Init gets a player, refreshes leave the labels as they are.
            if (m_Player == null)
            {
                return;
            }
            if (m_Name != null)
            {
                m_Name.text = m_Player.V_Name;
            }
            if (m_Level != null)
            {
                m_Level.text = m_Player.F_GetProperty(EM_Property.LEVEL).ToString();
            }
            long hp = m_Player.F_GetProperty(EM_Property.HP);
            long maxHp = m_Player.F_GetProperty(EM_Property.MAXHP);
            if (m_HpBar != null)
            {
                // The fill is hp / maxHp; for example, 300 of 1200 gives 0.25. A max of 0 or less
                // gives an empty bar instead of a division by zero.
                m_HpBar.fillAmount = maxHp > 0 ? (float)hp / maxHp : 0f;
            }
            if (m_HpText != null)
            {
                m_HpText.text = hp + "/" + maxHp;
            }
        }

        public bool V_bVisible
        {
            get { return m_bVisible; }
            set
            {
                m_bVisible = value;
                gameObject.SetActive(m_bVisible);
            }
        }

        private void Update()
        {
            // Health changes with every hit of the plot fight.
            if (Time.frameCount % 6 == 0)
            {
                // At 60 frames a second this makes ten refreshes a second.
                F_Refresh();
            }
        }
    }
}
