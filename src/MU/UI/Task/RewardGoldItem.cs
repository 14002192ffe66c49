/*
 * Animates one digit of a rolling counter. F_SetNum shows a start digit and starts a repeating
 * AddNum timer, which counts up toward the target only after F_Begin. When the target is reached,
 * the linked next item is started, so a chain of these rolls digit by digit.
 */
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Common;
using MU.Define;
using MU.Task;
using UnityEngine;

namespace MU.UI.Task
{
    public class RewardGoldItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_RewardNum;
        [SerializeField]
        private RewardGoldItem m_NumNext;
        private int m_iNumMin = 0;
        /// <summary>
        /// Both arguments of F_SetNum must lie in 0..10 inclusive, or the call only cancels the
        /// running timer.
        /// </summary>
        private int m_iNumMax = 10;
        private int m_iCurNum;
        private int m_iNextNum;
        private bool m_bBegin;
        private bool m_bMoveFinish=true;
        private float m_fMoveSpeed = 0.05f;

        public void F_SetNum(int iNum, int iNumNext)
        {      
            this.CancelInvoke();
            if ((iNum >= this.m_iNumMin && iNum <= this.m_iNumMax) && (iNumNext >= this.m_iNumMin && iNumNext <= this.m_iNumMax))
            {
                this.m_iNextNum = iNumNext;
                this.m_iCurNum = iNum;
                this.m_RewardNum.text = string.Empty + m_iCurNum;
                // AddNum runs every 0.05 s, but it does nothing until F_Begin sets m_bBegin.
                this.InvokeRepeating("AddNum", this.m_fMoveSpeed, this.m_fMoveSpeed);
                this.m_bBegin = false;
            }
        }
        public void F_Begin()
        {
            // Starting is refused when there is nothing to count up, for example a current value
            // equal to the target.
            if (this.m_iCurNum < this.m_iNextNum)
            {
                m_bBegin = true;
            }
        }

        private void AddNum()
        {
            if (this.m_bBegin)
            {
                if (this.m_iCurNum < this.m_iNextNum)
                {
                    this.m_iCurNum++;
                    // The shown digit is the count modulo 10, so reaching 10 displays "0".
                    this.m_RewardNum.text = string.Empty + this.m_iCurNum % this.m_iNumMax;
                    if (this.m_iCurNum >= this.m_iNextNum)
                    {
                        this.m_bBegin = false;
                        this.CancelInvoke();
                        // After its own target is reached, the timer is cancelled and the next
                        // digit in the chain is started.
                        if (m_NumNext != null)
                        {
                            m_NumNext.F_Begin();
                        }
                    }
                }
                else
                {
                    this.m_bBegin = false;
                }
            }
        }
    }
}
