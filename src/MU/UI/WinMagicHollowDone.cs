/*
 * Shows the result of a magic hollow floor. F_ShowSuccess or F_ShowFail fills the window. When the
 * dungeon config has a finish countdown, either one starts a one-second TimerHeap timer whose
 * OnTimer updates the exit label and closes the window at zero. On success the pass time is graded
 * against config thresholds, the "current_max" floor text is read, and m_CanGoOn is set from both.
 * That flag decides whether leaving quits the dungeon or enters the next one. Reward items animate
 * one after another after a 0.6 second delay.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Common;
using MU.Data.Config;
using MU.Scence.Battle;
using MU.Data.Net;
using Core.Timer;
using MU.UI.Common;
using MU.UI.Base;

namespace MU.UI
{
    public class WinMagicHollowDone : Core.Panel.BaseWindow
    {
        [SerializeField]
        private UILabel m_TitleLabel;
        [SerializeField]
        private GameObject m_SuccessEff;
        [SerializeField]
        private GameObject m_FailEff;
        [SerializeField]
        private UILabel m_PassTimeLabel;
        [SerializeField]
        private UILabel m_TipLabel;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GameObject m_ItemPrefab;

        [SerializeField]
        private GameObject m_SuccessObj;

        [SerializeField]
        private GameObject m_FailObj;

        [SerializeField]
        private UISprite m_EvaluatSpr;

        [SerializeField]
        private UILabel m_LblSuccessExit;
        [SerializeField]
        private UILabel m_LblFailExit;
        [SerializeField]
        private UILabel m_PassDesc;
        [SerializeField]
        private UILabel m_ExpLabel;

        /// <summary>
        /// Holds the TimerHeap id; 0 means no timer is running, which ClearTimer relies on.
        /// </summary>
        private uint m_Timer;
        /// <summary>
        /// Seconds left before the window leaves by itself, taken from q_finish_countdown in
        /// milliseconds.
        /// </summary>
        private int m_CountDown;
        
        /// <summary>
        /// This holds the rating index from RefreshEvaluate, where 0 is the best rating. Going on
        /// to the next floor is allowed only when the index is 1 or better.
        /// </summary>
        private int m_CurEvaluate = 5;
        private bool m_IsSuccess;
        /// <summary>
        /// Index of the reward item whose tween is playing in the chain started by OnStartAnim.
        /// </summary>
        private int m_CurAnimIdx;
        private List<DungeonDoneItem> m_Items = new List<DungeonDoneItem>();
        private CDungeonBase m_Cfg;

        /// <summary>
        /// Set only in F_ShowSuccess; when true, OnClickExit enters the next floor instead of
        /// quitting.
        /// </summary>
        private bool m_CanGoOn;

        private int m_CurLayer;     // 当前层数
        private int m_MaxLayer;     // 总层数  

        public WinMagicHollowDone() { }
        protected override void Start()
        {
            base.Start();

            // Any dungeon start countdown alert still showing is closed once this window starts.
            UIManager.GetInstance().F_CloseAlertType(EM_AlertType.DungeonStartCountDown);
        }

        protected override void OnDestroy()
        {
            // Removing the timer here stops OnTimer from being called after the window is
            // destroyed.
            ClearTimer();

            base.OnDestroy();
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMagicHollowDone;
        }

        /// <summary>
        /// Creates one reward item per model id under m_Grid. nums is matched by index, so an item
        /// without a matching count shows no number. Items are kept in m_Items for the tween chain,
        /// and the grid is laid out once at the end.
        /// </summary>
        private void InitItems(List<int> modelIds, List<int> nums)
        {
            for (int i = 0; i < modelIds.Count; i++)
            {
                int modelId = modelIds[i];
                GameObject itemObj = GameObject.Instantiate(m_ItemPrefab);

                if (null != itemObj)
                {
                    itemObj.SetActive(true);
                    itemObj.transform.parent = m_Grid.transform;
                    itemObj.transform.localScale = Vector3.one;
                    itemObj.transform.localPosition = Vector3.zero;

                    DungeonDoneItem item = itemObj.GetComponent<DungeonDoneItem>();

                    if (null != item)
                    {
                        item.F_Refresh(modelId);

                        if (i < nums.Count)
                        {
                            int itemCount = nums[i];

                            // Counts above 10000 are cut down to whole hundreds. For example,
                            // 123456 gives 12.3456, then 1234, then 123400, before
                            // Util.F_Num2String formats it.
                            if (itemCount > 10000)
                            {
                                float n = itemCount / 10000f;
                                int t = (int)(n * 100);
                                itemCount = t * 100;
                            }

                            item.F_SetNumTxt(Util.F_Num2String(itemCount));
                        }

                        m_Items.Add(item);
                    }
                }
            }

            m_Grid.Reposition();
        }

        /// <summary>
        /// Grades the pass time against q_evaluate, whose ';' entries look like "threshold_x"; only
        /// the part before '_' is used. Thresholds are de-duplicated and sorted ascending. The
        /// rating is the index of the first threshold the time does not exceed, or the threshold
        /// count when the time exceeds all of them. With "60_a;120_b;180_c", a time of 90 gives 1
        /// and a time of 200 gives 3. Without config or q_evaluate, m_CurEvaluate keeps its
        /// previous value.
        /// </summary>
        private void RefreshEvaluate(int time, int maxTime)
        {
            if (m_Cfg != null && !string.IsNullOrEmpty(m_Cfg.q_evaluate))
            {
                List<int> evaluates = new List<int>();
                string[] strs = m_Cfg.q_evaluate.Split(';');

                for (int i = 0; i < strs.Length; i++)
                {
                    string[] ss = strs[i].Split('_');

                    if (ss.Length > 1)
                    {
                        int t = int.Parse(ss[0]);

                        if (!evaluates.Contains(t))
                        {
                            evaluates.Add(t);
                        }
                    }
                }

                if (evaluates.Count > 0)
                {
                    evaluates.Sort();
                }

                int mody = evaluates.Count;

                for (int i = 0; i < evaluates.Count; i++)
                {
                    if (time <= evaluates[i])
                    {
                        mody = i;
                        break;
                    }
                }

                m_CurEvaluate = mody;

                // The sprite number is the rating plus one, so rating 0 uses suffix 1 and rating 3
                // uses suffix 4.
                m_EvaluatSpr.spriteName = string.Format("moduo_000{0}", mody + 1);
            }
        }

        private void ClearTimer()
        {
            if (m_Timer > 0)
            {
                TimerHeap.DelTimer(m_Timer);
            }

            m_Timer = 0;
        }

        /// <summary>
        /// Called once a second, and the label shows the seconds left after the decrement. At zero
        /// the timer is removed, the dungeon is quit only when m_CanGoOn is false, and the window
        /// closes. The next floor is entered only from OnClickExit.
        /// </summary>
        private void OnTimer()
        {
            // UI已经关闭了
            if (!this)
            {
                ClearTimer();
            }

            m_CountDown--;

            if (m_IsSuccess)
            {
                // On success the exit text depends on whether the next floor is open.
                string targetStr = m_CanGoOn ? Localization.Get("NargulGoOn") : Localization.Get("dungeon_exit");
                
                m_LblSuccessExit.text = string.Format(targetStr, m_CountDown);
            }
            else
            {
                m_LblFailExit.text = string.Format(Localization.Get("dungeon_exit"), m_CountDown);
            }

            if (m_CountDown <= 0)
            {
                ClearTimer();

                if (!m_CanGoOn)
                {
                    DungeonMgr.GetInstance().V_NetLogic.F_ReqQuitDungeon();
                }

                OnClickCloseBtn();
            }
        }

        /// <summary>
        /// Started by Invoke from F_ShowSuccess; with no reward items there is nothing to animate.
        /// </summary>
        void OnStartAnim()
        {
            if (m_Items.Count < 1)
            {
                return;
            }

            _OnAnim(0);
        }

        /// <summary>
        /// Plays one item's tween. Its finish callback ends that tween and moves to the next index,
        /// so items animate strictly one at a time until the index passes the end of the list.
        /// </summary>
        private void _OnAnim(int idx)
        {
            if (m_Items.Count <= idx)
            {
                return;
            }

            m_CurAnimIdx = idx;

            m_Items[idx].F_BeginTween(_OnAnimFinish);
        }

        void _OnAnimFinish()
        {
            if (m_Items.Count > m_CurAnimIdx)
            {
                m_Items[m_CurAnimIdx].F_OnEnd();
                m_CurAnimIdx++;
                _OnAnim(m_CurAnimIdx);
            }
        }

        /// <summary>
        /// txt has the form "current_max", so "3_10" gives layer 3 of 10. A skipLayer of 2 turns
        /// the title into the range "1-3"; otherwise it shows only the current layer. The tip
        /// announces the last floor when current equals max, and the next floor otherwise. Text
        /// without '_' changes nothing.
        /// </summary>
        private void SetCurLayer(string txt, long skipLayer)
        {
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }

            string[] strs = txt.Split('_');
            if (strs.Length > 1)
            {
                m_CurLayer = int.Parse(strs[0]);
                m_MaxLayer = int.Parse(strs[1]);

                if (skipLayer > 0)
                {
                    m_TitleLabel.text = string.Format(Localization.Get("design_magichollow_pass"), (m_CurLayer - skipLayer) + "-" + m_CurLayer);
                }
                else
                {
                    m_TitleLabel.text = string.Format(Localization.Get("design_magichollow_pass"), m_CurLayer);
                }

                if (m_CurLayer == m_MaxLayer)
                {
                    m_TipLabel.text = Localization.Get("design_magichollow_passall");
                }
                else
                {
                    m_TipLabel.text = Localization.Get("design_magichollow_nextfloor");
                }
            }
        }


        /// <summary>
        /// 显示结果信息
        /// </summary>
        public void F_ShowSuccess(ResDungeonSuccessMessage info)
        {
            m_IsSuccess = true;
            UIManager.GetInstance().F_CloseAlertType(EM_AlertType.AlertPlayerDie);

            if (info == null)
            {
                return;
            }

            m_SuccessObj.SetActive(true);
            m_FailObj.SetActive(false);

            // The exp row is hidden when no exp was gained.
            m_ExpLabel.transform.parent.gameObject.SetActive(info.exp == 0 ? false : true);

            m_ExpLabel.text = Util.F_Num2String(info.exp);
            m_PassTimeLabel.text = Util.F_Time2TimeString(info.time);

            // With zhuling at 0, a pass description replaces the reward grid. Otherwise the grid
            // holds a single item with a fixed model id and zhuling as its count.
            if (info.zhuling == 0)
            {
                m_Grid.transform.parent.gameObject.SetActive(false);

                m_PassDesc.transform.parent.gameObject.SetActive(true);
                m_PassDesc.text = Localization.Get("design_magichollow_passstate");
            }
            else
            {
                m_PassDesc.transform.parent.gameObject.SetActive(false);

                m_Grid.transform.parent.gameObject.SetActive(true);
                List<int> itemIds = new List<int>() { 700011 };
                List<int> nums = new List<int>() { (int)info.zhuling };
                InitItems(itemIds, nums);
            }


            m_Cfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(info.dungeonId);

            if (m_Cfg != null)
            {
                // The pass time must be graded before m_CanGoOn is computed below, because that
                // check reads m_CurEvaluate.
                RefreshEvaluate(info.time, (m_Cfg.q_alive_time / 1000));

                if (m_Cfg.q_finish_countdown > 0)
                {
                    // Integer division turns milliseconds into whole seconds, so 5500 gives 5.
                    m_CountDown = m_Cfg.q_finish_countdown / 1000;

                    m_Timer = TimerHeap.AddTimer(0, 1000, OnTimer);
                }
            }

            SetCurLayer(m_Cfg.q_addit_condition, info.skipLayer);

            m_SuccessEff.SetActive(true);

            // For example, rating 1 on layer 3 of 10 allows going on, while layer 10 of 10 never
            // does.
            if (m_CurEvaluate <= 1 && m_CurLayer < m_MaxLayer)
            {
                m_CanGoOn = true;
            }

            // Delay in seconds before the reward tween chain starts.
            Invoke("OnStartAnim", 0.6f);
        }


        /// <summary>
        /// 显示失败界面
        /// </summary>
        public void F_ShowFail(int dungeonId)
        {
            // This path does not set m_CanGoOn, so on a window that has shown no success the
            // countdown and the exit both quit the dungeon.
            m_IsSuccess = false;
            UIManager.GetInstance().F_CloseAlertType(EM_AlertType.AlertPlayerDie);
            m_SuccessObj.SetActive(false);
            m_FailObj.SetActive(true);
            m_FailEff.SetActive(true);

            CDungeonBase config = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(dungeonId);

            if (config != null && config.q_finish_countdown > 0)
            {
                m_CountDown = config.q_finish_countdown / 1000;

                m_Timer = TimerHeap.AddTimer(0, 1000, OnTimer);
            }
        }

        /// <summary>
        /// Quits the dungeon when m_CanGoOn is false. Otherwise it asks to enter the dungeon
        /// configured after m_Cfg's, and sends nothing when there is no config or no next stage.
        /// The window closes in every case.
        /// </summary>
        public void OnClickExit()
        {
            if (!m_CanGoOn)
            {
                DungeonMgr.GetInstance().V_NetLogic.F_ReqQuitDungeon();
            }
            else
            {
                if (m_Cfg != null)
                {
                    CDungeonBase nextStageCfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetNextDungeonCfg(m_Cfg.q_dungeonid);

                    if (nextStageCfg != null)
                    {
                        // 发送进入副本的消息
                        DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterCrossDungeon(nextStageCfg.q_dungeonid);
                    }
                }
            }

            OnClickCloseBtn();
        }
    }
}
