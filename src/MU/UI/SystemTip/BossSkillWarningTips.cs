/*
 * Boss skill warning tip that shows the text passed in and closes itself after 2000 ms. On the
 * timer it asks UIManager to close this tip type and then destroys its own GameObject. OnCloseToDo
 * cancels the timer when the tip is closed earlier.
 */
using UnityEngine;
using Core.Panel;
using Core.Timer;
using MU.Define;

namespace MU.UI.SystemTip
{
    /// <summary>
    /// Boss技能预警提示：boss技能即将释放 玩家快离开释放范围
    /// </summary>
    public class BossSkillWarningTips : BaseTips
    {
        /// <summary>
        /// 提示
        /// </summary>
        [SerializeField]
        private UILabel m_LblContent;
        /// <summary>
        /// 定时器
        /// </summary>
        private uint m_TimerId = 0;

        void Start()
        {
            // The id is kept so OnCloseToDo can cancel the timer before it fires.
            m_TimerId = TimerHeap.AddTimer(2000, 0, () =>
                {
                    ///自动关闭该提示
                    UIManager.GetInstance().F_CloseTips(MU.Define.EM_TipsType.BossSkillWarningTips);
                    // Unity's overloaded null check is false once the object is destroyed, so
                    // Destroy only runs while it still exists.
                    if (this != null && this.gameObject != null)
                    {
                        Destroy(this.gameObject);
                    }
                });
        }

        public override void F_InitTipsInfo(object[] pPar)
        {
            if (pPar != null && pPar.Length > 0)
            {
                // A null or empty array leaves the label text as it was.
                string strContent = (string)pPar[0];
                m_LblContent.text = strContent;
            }
        }

        protected override void OnCloseToDo()
        {
            // 0 is the initial value and means no timer has been started.
            if (m_TimerId > 0)
            {
                TimerHeap.DelTimer(m_TimerId);
            }
        }

        public override EM_NewTipsShowType F_GetShowTipsType()
        {
            return EM_NewTipsShowType.Replace;
        }

        public override EM_TipsType F_GetTipsType()
        {
            return EM_TipsType.BossSkillWarningTips;
        }
    }
}
