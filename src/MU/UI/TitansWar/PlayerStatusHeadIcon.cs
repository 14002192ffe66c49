/*
 * Head icon slot for a Titans war player, used either for a friendly icon that has an HP slider or
 * for a dead enemy that has none. The code tells the two apart by whether m_HpPercent is assigned.
 * Marking a slot dead through V_IsDead starts a repeating timer that shows and decrements the
 * revive seconds on each tick. When the count drops below zero, an enemy slot is reset, hidden and
 * its table repositioned, while a friendly slot returns to normal colors.
 */
using Core.Timer;
using UnityEngine;

namespace MU.UI.TitansWar
{
    
    /// <summary>
    /// 泰坦战玩家状态头像（队友或对手）
    /// </summary>
    public class PlayerStatusHeadIcon : BaseMonoBehaviour
    {

        /// <summary>
        /// 泰坦战玩家头像组件
        /// </summary>
        [SerializeField]private UISprite m_HeadIcon;
        
        /// <summary>
        /// 泰坦战玩家血量组件
        /// </summary>
        [SerializeField]private UISlider m_HpPercent;
        
        /// <summary>
        /// 复活倒计时时间
        /// </summary>
        [SerializeField]private UILabel m_ReviveTime;

        /// <summary>
        /// 泰坦战界面脚本
        /// </summary>
        [SerializeField]private PanelMainUITitansWar m_Parent;

        /// <summary>
        /// 泰坦战玩家排版组件
        /// </summary>
        private UITable m_ParentTable;
        
        /// <summary>
        /// 泰坦战玩家是否死亡
        /// </summary>
        private bool m_IsDead;
        
        /// <summary>
        /// 泰坦战玩家复活倒计时时间秒
        /// </summary>
        private int m_ReviveSecs;
        
        /// <summary>
        /// 泰坦战玩家ID
        /// </summary>
        private long m_Pid = -1;
        
        /// <summary>
        /// 泰坦战玩家复活倒计时定时器id
        /// </summary>
        private uint m_ReviveTimer;
        
        /// <summary>
        /// 泰坦战玩家ID
        /// </summary>
        public long V_Pid
        {
            get { return m_Pid; }
        }
        
        /// <summary>
        /// 泰坦战玩家是否死亡
        /// </summary>
        private bool V_IsDead
        {
            get { return m_IsDead; }
            // Every assignment cancels any running timer first, so marking dead again restarts the
            // countdown instead of stacking timers. A value of 0 in m_ReviveTimer means no timer
            // is running.
            set
            {
                m_IsDead = value;
                if (m_ReviveTimer > 0)
                {
                    TimerHeap.DelTimer(m_ReviveTimer);
                    m_ReviveTimer = 0;
                }
                if (m_IsDead)
                {
                    m_ReviveTimer = TimerHeap.AddTimer(0, 1000, OnTimer);
                }
            }
        }
        
        /// <summary>
        /// Mono销毁时
        /// </summary>
        private void OnDestroy()
        {
            // Cancels the countdown so the timer heap stops calling into a destroyed component.
            if (m_ReviveTimer > 0)
            {
                TimerHeap.DelTimer(m_ReviveTimer);
                m_ReviveTimer = 0;
            }
        }

        /// <summary>
        /// 计时器处理方法
        /// </summary>
        private void OnTimer()
        {
            //当这个脚本已经销毁了，那数据也都毁了，所以要检查自己是否已经销毁了。
            if (!this || (base.gameObject == null))
            {
                // The Unity null check on this catches a tick arriving after the component was
                // destroyed; the timer is removed and nothing else is touched.
                if (m_ReviveTimer > 0)
                {
                    TimerHeap.DelTimer(m_ReviveTimer);
                    m_ReviveTimer = 0;
                }
                return;
            }
            //m_ReviveSecs < 0代表复活时间到, m_ReviveSecs自动减1
            if (m_ReviveSecs < 0)
            {
                if (m_HpPercent == null)
                {
                    //敌人复活倒计时, 这时头像会消失
                    F_ResetData();
                    RepositionTable();
                }
                else
                {
                    //自己复活, 这时自己的血条会恢复正常
                    V_IsDead = false;
                    // Setting V_IsDead to false also cancels this very timer.
                    m_ReviveSecs = 0;
                    m_HeadIcon.color = Color.white;
                    m_ReviveTime.gameObject.SetActive(false);
                }
                return;
            }

            m_ReviveTime.text = m_ReviveSecs.ToString();
            m_ReviveSecs--;
        }

        /// <summary>
        /// 重置泰坦战玩家数据
        /// </summary>
        public void F_ResetData()
        {
            m_Pid = -1;
            // Setting V_IsDead to false stops any countdown before the slot is hidden.
            V_IsDead = false;
            m_ReviveSecs = 0;
            gameObject.SetActive(false);
            //若是自己, 则重置头像显示
            if (m_HpPercent != null)
            {
                m_HeadIcon.color = Color.white;
                m_ReviveTime.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 刷新自己已死开启复活倒计时
        /// </summary>
        /// <param name="iReviveSecs"></param>
        public void F_RefreshFriendDeadIcon(int iReviveSecs)
        {
            m_HeadIcon.color = Color.black;
            m_ReviveTime.gameObject.SetActive(true);
            // The seconds are stored before V_IsDead starts the timer; the player id is left as it
            // was.
            m_ReviveSecs = iReviveSecs;
            V_IsDead = true;
            gameObject.SetActive(true);
        }
        
        /// <summary>
        /// 刷新敌人已死开启复活倒计时
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="iJob"></param>
        /// <param name="iReviveSecs"></param>
        /// <param name="parentTable"></param>
        public void F_RefreshEnemyIcon(long pid, int iJob, int iReviveSecs, UITable parentTable)
        {
            // Resetting first clears any earlier enemy's countdown, since one slot is reused for
            // different enemies.
            F_ResetData();
            m_Pid = pid;
            m_HeadIcon.spriteName = "head_" + iJob;
            m_ReviveSecs = iReviveSecs;
            V_IsDead = true;
            gameObject.SetActive(true);
            // The table is kept so the slot can reposition it again when the countdown ends and
            // the slot hides.
            m_ParentTable = parentTable;
            RepositionTable();
        }

        /// <summary>
        /// 刷新敌人复活倒计时重排table
        /// </summary>
        private void RepositionTable()
        {
            if (m_ParentTable != null)
            {
                m_ParentTable.Reposition();
            }
        }

        /// <summary>
        /// 刷新队友血量百分比
        /// </summary>
        /// <param name="pId"></param>
        /// <param name="job"></param>
        /// <param name="hpPercent"></param>
        public void F_RefreshFriendHp(long pId, int job, float hpPercent)
        {
            m_Pid = pId;
            m_HeadIcon.spriteName = "head_" + job;
            // Needs m_HpPercent, so only a friendly slot can take this call.
            m_HpPercent.value = hpPercent;
            gameObject.SetActive(true);
        }
    }
}
