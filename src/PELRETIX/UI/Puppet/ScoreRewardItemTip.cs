/*
 * Tip panel for a score reward: F_Refresh puts a fixed localized title, the caller's reward text
 * and the named sprite into its three widgets.
 */
using UnityEngine;

namespace MU.UI.Puppet
{
    public class ScoreRewardItemTip: BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_Namelabel;

        [SerializeField]
        private UILabel m_DescLabel;

        [SerializeField]
        private UISprite m_Icon;


        public void F_Refresh(string rewardName,string iconName)
        {
            m_Namelabel.text = Localization.Get("design_puppet_score_desc1");
            m_DescLabel.text = rewardName;
            this.m_Icon.spriteName = iconName;
        }
    }
}
