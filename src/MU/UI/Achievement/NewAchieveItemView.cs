/*
 * A pop-up entry announcing a reached achievement. F_Refresh looks up the config, shows its name
 * and point value, and plays a TweenAlpha whose finish is forwarded to the owning AlertNewAchieve.
 * Clicking it opens the achievement window with this achievement preselected, or, if the window is
 * already open, sets the preselection there.
 */
using UnityEngine;
using MU.Data.Config;
using MU.Manager;
using MU.Define;
using Core.Panel;
using MU.UI.Achievement;

namespace MU.UI.Achievement
{
    public class NewAchieveItemView : BaseMonoBehaviour
    {
        [UnityEngine.SerializeField]
        private UILabel m_NameLabel;

        [UnityEngine.SerializeField]
        private UILabel m_AchieveValLabel;

        [UnityEngine.SerializeField]
        private TweenAlpha m_Tween;

        private CAchieve m_Cfg;

        /// <summary>
        /// 弹框信息
        /// </summary>
        private AlertNewAchieve m_Parent;

        public bool V_IsShow
        {
            get
            {
                return gameObject.activeSelf;
            }

            set
            {
                gameObject.SetActive(value);
            }
        }

        public void F_SetParent(AlertNewAchieve parent)
        {
            m_Parent = parent;
        }

        private void SetAchieveVal(int val)
        {
            // The point label is hidden for zero or negative values but its text is still set.
            m_AchieveValLabel.gameObject.SetActive(val > 0);
            m_AchieveValLabel.text = val.ToString();
        }

        public void F_Refresh(int achieveId)
        {
            F_ClearInfos();

            m_Cfg = DBMgr.GetInstance().V_AchieveConfigDB.F_GetAchieveInfo(achieveId);

            // With no config the labels keep their old text, the tween still plays, and clicks do
            // nothing.
            if(null != m_Cfg)
            {
                m_NameLabel.text = m_Cfg.q_name;
                SetAchieveVal(m_Cfg.q_reward_num);

            }

            m_Tween.enabled = true;
            m_Tween.SetOnFinished(OnAnimFinish);
            m_Tween.Play(true);

        }

        public void F_ClearInfos()
        {
            m_Cfg = null;

            // Rewinding and disabling the tween stops any fade still running before the next
            // refresh.
            m_Tween.ResetToBeginning();
            m_Tween.enabled = false;
        }

        private void OnAnimFinish()
        {
            if(null != m_Parent)
            {
                m_Parent.OnAnimFinish();
            }
        }

        public void OnClick()
        {
            if(null == m_Cfg)
            {
                return;
            }

            // 如果已经打开了 则直接重新刷新
            WinAchievement win = (WinAchievement)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinAchievements);
            // An open window only gets its preselected id changed here.
            if(null != win)
            {
                win.V_DefaultSelectId = m_Cfg.q_id;
            }
            else
            {
                // The id is copied so the callback uses this achievement even if m_Cfg is cleared
                // or replaced before the window is created.
                int achieveId = m_Cfg.q_id;
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinAchievements, true, (v) =>
                {
                    // The `as` cast gives null for any other window type, which is then ignored.
                    win = v as WinAchievement;
                    if(null != win)
                    {
                        win.V_DefaultSelectId = achieveId;
                    }
                }, true, false, false);
            }

            
        }
    }
}
