/*
 * Shows a dungeon task panel with a remaining-kills label, an exit countdown and a collapsible
 * body whose scale is animated. The kill-count message redraws the label, and the end-time message
 * recaches the end time; both values come from the task manager's copy model, and Start seeds
 * both. FixedUpdate redraws the countdown whenever the whole-second remainder changes and steps
 * whichever zoom direction is active.
 */
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Common;
using MU.Define;
using MU.Scence.Battle;
using MU.Task;
using UnityEngine;

namespace MU.UI.Task
{
    //副本任务窗口
    public class PlaneTaskCopy : BaseTabPanel
    {
        [SerializeField]
        private UILabel m_TaskTarget;//任务目标描述
        [SerializeField]
        private GameObject m_NarrowBtn;//缩小按钮
        [SerializeField]
        private GameObject m_EnlargeBtn;//放大按钮
        [SerializeField]
        private UILabel m_ExitTime;//离开时间
        [SerializeField]
        private GameObject m_WinUI;//缩放的窗口主体
        /// <summary>
        /// The narrow and enlarge buttons each set one of these flags and clear the other, so only
        /// one direction animates at a time.
        /// </summary>
        private bool m_bNarrow;
        private bool m_bEnlarge;
        private float m_fZoomValue;
        /// <summary>
        /// Scale change per second of fixed time.
        /// </summary>
        private float m_fZoomSpeed = 5;
        private int m_iEndTime = 0;
        /// <summary>
        /// Remainder last drawn; the countdown text is rebuilt only when this differs from the new
        /// remainder.
        /// </summary>
        private int m_iLastTime = -1;

        protected override void Awake()
        {
            base.Awake();
            this.Init(MU.Task.TaskMgr.GetInstance().v_model);
            this.BindModel(EM_TaskModel.ResCopyKillNumChange, CopyKillNumChange);
            this.BindModel(EM_TaskModel.ResCopyEndTime, CopyEndTime);
        }

        void Start()
        {
            this.F_Init();
        }      

        private void CopyKillNumChange(params object[] p)
        {
            this.F_Refresh();
        }

        private void CopyEndTime(params object[] p)
        {
            this.m_iEndTime = MU.Task.TaskMgr.GetInstance().v_model.V_TaskCopyModel.v_DungeonEndTime;
        }



        public void F_Init()
        {
            this.m_iEndTime = MU.Task.TaskMgr.GetInstance().v_model.V_TaskCopyModel.v_DungeonEndTime;
            this.F_Refresh();
        }

        public void F_Refresh()
        {
            MU.Base.Task.TaskCopyModel model = MU.Task.TaskMgr.GetInstance().v_model.V_TaskCopyModel;
            this.m_TaskTarget.text = TaskStrParser.F_GetMonsterLastNum(model.v_iKillNum, model.v_iNeedKillNum);
        }

        public void F_NarrowUI()
        {
            this.m_NarrowBtn.SetActive(false);
            this.m_EnlargeBtn.SetActive(true);
            this.m_bNarrow = true;
            this.m_bEnlarge = false;
            Vector3 s = m_WinUI.transform.localScale;
            // Animation starts from the body's current x scale, so reversing mid-animation
            // continues from where it stopped.
            m_fZoomValue = s.x;
            this.m_WinUI.SetActive(true);
        }

        public void F_EnlargeUI()
        {
            this.m_NarrowBtn.SetActive(true);
            this.m_EnlargeBtn.SetActive(false);
            this.m_bNarrow = false;
            this.m_bEnlarge = true;
            Vector3 s = m_WinUI.transform.localScale;
            m_fZoomValue = s.x;
            this.m_WinUI.SetActive(true);
        }

        void FixedUpdate()
        {
            // Seconds left are split into hours, minutes and seconds; for example, 3725 gives 1, 2
            // and 5.
            int iTime = this.m_iEndTime - BattleMgr.V_ServerTime;
            if (iTime != this.m_iLastTime)
            {
                this.m_iLastTime = iTime;
                int iLastTime = this.m_iLastTime;
                int hour = iLastTime / 3600;
                iLastTime = iLastTime - hour * 3600;
                int minute = iLastTime / 60;
                iLastTime = iLastTime - minute * 60;
                int second = iLastTime;
                this.m_ExitTime.text = TaskStrParser.F_GetCopyTime(hour, minute, second);
            }

            if (this.m_bNarrow)
            {
                // With a fixed step of 0.02 s, speed 5 lowers the scale by 0.1 per step. Once it
                // drops below 0.1, the body is hidden instead of shrunk further.
                this.m_fZoomValue -= Time.fixedDeltaTime * this.m_fZoomSpeed;
                if (this.m_fZoomValue >= 0.1f)
                {
                    this.m_WinUI.transform.localScale = new Vector3(this.m_fZoomValue, this.m_fZoomValue, 1);
                }
                else
                {
                    this.m_WinUI.SetActive(false);
                    this.m_bNarrow = false;
                }
            }
            if (this.m_bEnlarge)
            {
                // Grows back from the last scale and is clamped to exactly 1 when it overshoots,
                // which ends the animation.
                this.m_fZoomValue += Time.fixedDeltaTime * this.m_fZoomSpeed;
                if (this.m_fZoomValue <= 1)
                {
                    this.m_WinUI.transform.localScale = new Vector3(this.m_fZoomValue, this.m_fZoomValue, 1);
                }
                else
                {
                    this.m_WinUI.transform.localScale = new Vector3(1, 1, 1);
                    this.m_bEnlarge = false;
                }

            }
        }
    }
}
