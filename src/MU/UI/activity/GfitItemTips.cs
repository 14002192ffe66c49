/*
 * Fills a tooltip for an activity reward from its config: name, description, bag icon and, when
 * quality is above 1, a quality background sprite. F_Refresh hides that background first, so a
 * reused tooltip does not keep an earlier reward's frame.
 */
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Tool;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.activity
{
    public class GfitItemTips : BaseMonoBehaviour
    {

        enum EM_GiftType
        {
            Cash = 1,
            BindGold = 2,
            Item = 3
        }
        [SerializeField]
        private UILabel m_Namelabel;
        [SerializeField]
        private UILabel m_DescLabel;
        [SerializeField]
        private UISprite m_Icon;
        [SerializeField]
        private UISprite m_EffectBgSpr;

        void SetIcon(string pIconName)
        {
            // An empty icon name returns early and leaves the previous icon in place.
            if (string.IsNullOrEmpty(pIconName))
            {
                return;
            }
            string tmpPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, pIconName);
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, tmpPath, true, pIconName);
        }
        void SetDesc(string txt)
        {
            m_DescLabel.text = txt;
        }
        void ClearInfo()
        {
            m_EffectBgSpr.gameObject.SetActive(false);
        }
        /// <summary>
        /// 刷新活动奖励提示
        /// </summary>
        /// <param name="cfg">奖励配置</param>
        public void F_Refresh(CActiveReward cfg)
        {
            ClearInfo();
            // A null config only hides the background and leaves the old texts and icon.
            if (cfg == null)
            {
                return;
            }
            m_Namelabel.text = cfg.q_rewardname;
            SetDesc(cfg.q_desc);
            SetIcon(cfg.q_icon);
            int quality = cfg.q_quality;
            // Quality 1 or lower keeps the background hidden by ClearInfo; for example, quality 3
            // shows the sprite named for quality 3.
            if (quality > 1)
            {
                m_EffectBgSpr.spriteName = UtilItem.F_GetItemQualitySprName(quality);
                m_EffectBgSpr.gameObject.SetActive(true);
            }
        }
    }
}
