/*
 * Drives a counter button: it shows a count against a maximum, darkens or lights its sprite, and
 * runs a timed cooldown overlay. F_Init sets the maximum and reads the cooldown length from global
 * config, so it should run before F_CoolDownStart. Reaching the maximum in F_RefreshNum sets
 * isMax, which blocks new cooldowns, cancels a running one, and keeps the sprite dark whatever
 * F_SetBtnState asks.
 */
using Core.MVC;
using MU.Manager;
using UnityEngine;
namespace MU.UI
{
    public class WorshipBtnView : View
    {
        #region Member
        [SerializeField]
        private UILabel numLabel;
        [SerializeField]
        private UISprite coolDown;
        [SerializeField]
        private UILabel coolDownLb;
        [SerializeField]
        private UISprite mainSprite;

        private bool m_IsCoolDowning;
        private float m_Timer;
        private float m_CoolTime;

        private bool isMax;

        private bool m_BtnState;

        private int m_maxNum = 10;
        #endregion

        private void Update()
        {
            if (m_IsCoolDowning)
            {
                if (m_Timer < m_CoolTime)
                {
                    m_Timer += Time.deltaTime;
                    // Fill shrinks from 1 to 0 while the label shows truncated seconds left; with
                    // a cool time of 5 and m_Timer at 1.3, fill is 0.74 and the label reads 3.
                    coolDown.fillAmount = 1 - (m_Timer / m_CoolTime);
                    coolDownLb.text = ((int)(m_CoolTime - m_Timer)).ToString();
                    // The last frame can overshoot m_CoolTime, so the overlay is reset in the same
                    // frame.
                    if (m_Timer >= m_CoolTime)
                    {
                        coolDown.fillAmount = 0;
                        m_Timer = 0;
                        m_IsCoolDowning = false;
                        coolDownLb.text = string.Empty;
                    }
                }
            }
        }

        public bool F_IsMax()
        {
            return isMax;
        }

        public void F_Init(int maxNum)
        {
            m_maxNum = maxNum;
            m_CoolTime = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1806).q_int_value;
        }

        public void F_CoolDownStart()
        {
            if (isMax) return;
            m_IsCoolDowning = true;
            m_Timer = 0;
        }

        public void F_SetBtnState(bool v)
        {
            // Stored even while at maximum, so F_RefreshNum can relight the sprite once the count
            // drops.
            m_BtnState = v;
            if (isMax)
            {
                mainSprite.color = new Color(0, 0, 0, 1);
                return;
            }
            if (v)
            {
                mainSprite.color = new Color(1, 1, 1, 1);
            }
            else
            {
                mainSprite.color = new Color(0, 0, 0, 1);
            }
        }

        public void F_RefreshNum(int n)
        {
            // Only an exact match counts as maximum; a count above m_maxNum takes the else branch
            // and clears isMax.
            if (n == m_maxNum)
            {
                numLabel.text = "[ff0000]" + m_maxNum + "/" + m_maxNum;
                // The color changes only when the button is enabled, since a disabled button is
                // already dark.
                if (m_BtnState) mainSprite.color = new Color(0, 0, 0, 1);
                isMax = true;
                coolDown.fillAmount = 0;
                m_Timer = 0;
                m_IsCoolDowning = false;
                coolDownLb.text = string.Empty;
            }
            else
            {
                numLabel.text = n + "/[1EFF00]" + m_maxNum;
                if (m_BtnState) mainSprite.color = new Color(1, 1, 1, 1);
                isMax = false;
            }
        }

        public bool F_IsCoolDowning()
        {
            return m_IsCoolDowning;
        }
    }
}
