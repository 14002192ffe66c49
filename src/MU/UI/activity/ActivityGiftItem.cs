/*
 * One reward box on an activity-points bar. F_Refresh fills it from a CActiveReward config, and
 * F_RefreshState then checks the ActivityMgr model's claimed rewards and current active value
 * against the config's minimum to pick a claimed, claimable or locked state. Clicking a claimable
 * box sends a reward request, and pressing and releasing shows and hides a tip panel filled from
 * the config. The state starts as None, so clicks do nothing until F_RefreshState has run.
 */
using UnityEngine;
using MU.Data.Config;
using MU.Scence.Battle;
using MU.Common;
using MU.Tool;
using MU.Define;
using Core.Panel;

namespace MU.UI.activity
{
    public class ActivityGiftItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_ActiveValLabel;
        [SerializeField]
        private GameObject m_HasGetMark;
        [SerializeField]
        private GameObject m_CanGetMark;
        [SerializeField]
        private GfitItemTips m_Tips;
        [SerializeField]
        private UISprite m_Bg;
        [SerializeField]
        private UISprite m_Icon;
        [SerializeField]
        private UISprite m_EffectBgSpr;
        [SerializeField]
        private GameObject m_TipEff;
        [SerializeField]
        private GameObject m_ClickEff;

        enum EM_GetState
        {
            None,
            CanGet,
            CanNotGet,
            HasGet
        }

        EM_GetState m_State = EM_GetState.None;
        int m_ActiveVal = 0;
        int m_RewardId = -1;
        CActiveReward m_Cfg;

        void SetIcon(string pIconName)
        {
            if (string.IsNullOrEmpty(pIconName))
                return;
            string pth = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, pIconName);
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, pth, false, pIconName);
        }

        public void F_Refresh(CActiveReward cfg)
        {
            m_Cfg = cfg;
            m_RewardId = cfg.q_id;
            m_ActiveVal = cfg.q_value_min;
            m_ActiveValLabel.text = cfg.q_value_min.ToString() + Localization.Get("Activity_Active");

            m_Bg.spriteName = cfg.q_box_icon;
            m_Bg.MakePixelPerfect();
            m_Bg.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            SetIcon(cfg.q_icon);
            int cur_quality = cfg.q_quality;
            // Only quality above 1 sets and shows the quality background sprite.
            if (cur_quality > 1)
            {
                m_EffectBgSpr.spriteName = UtilItem.F_GetItemQualitySprName(cur_quality);
                m_EffectBgSpr.gameObject.SetActive(true);
            }
            // The tip effect shows only when q_effcet is exactly 1.
            m_TipEff.SetActive(cfg.q_effcet == 1);
        }

        public bool F_IsCanGet()
        {
            return m_State == EM_GetState.CanGet;
        }

        public void F_ShowClickEff()
        {
            m_ClickEff.SetActive(true);
            // Destroys the effect object two seconds after showing it rather than hiding it.
            Destroy(m_ClickEff, 2);
        }

        public void F_RefreshState()
        {
            // A reward id already in the claimed list wins over the active value check, so claimed
            // boxes stay HasGet even when points still exceed the minimum.
            if (ActivityMgr.GetInstance().V_Model.V_Rewards.Contains(m_RewardId))
            {
                m_HasGetMark.SetActive(true);
                m_CanGetMark.SetActive(false);
                m_State = EM_GetState.HasGet;
            }
            else
            {
                // Reaching the minimum exactly counts: with q_value_min 60, a current value of 60
                // makes the box claimable.
                if (ActivityMgr.GetInstance().V_Model.V_CurActiveVal >= m_ActiveVal)
                {
                    m_HasGetMark.SetActive(false);
                    m_CanGetMark.SetActive(true);
                    m_State = EM_GetState.CanGet;
                }
                else
                {
                    m_HasGetMark.SetActive(false);
                    m_CanGetMark.SetActive(false);
                    m_State = EM_GetState.CanNotGet;
                }
            }
        }

        public void F_OnPress()
        {
            m_Tips.F_Refresh(m_Cfg);
            m_Tips.transform.position = transform.position;
            m_Tips.gameObject.SetActive(true);
        }

        public void F_OnRelease()
        {
            m_Tips.gameObject.SetActive(false);
        }

        void OnClick()
        {
            // Rewards with id 0 or below are never requested, even in the CanGet state.
            if (m_State == EM_GetState.CanGet && m_RewardId>0)
            {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqReward(m_RewardId);
            }
        }
    }
}
