/*
 * Reward window shown when a plot is finished. SetItems parses a reward string into copies of a
 * template TipItem laid out in a centred row. It also spawns a success effect, shows a ring's name
 * and icon, plays a success sound and starts a 30-tick countdown that closes the window. The quit
 * button closes it early. The callback passed to SetItems runs from OnDestroy, so it fires
 * whichever way the window closes, and the countdown timer is removed there as well.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Core.Asset;
using Core.Timer;
using MU.Data.Config;
using MU.Manager;
using MU.UI.Tip;
using MU.Common;
using Core.Sound;
using MU.Tool;
using MU.Scence.Battle;

namespace MU.Scence.Plot
{
    public class PlotDone : Core.Panel.BaseWindow
    {

        [SerializeField]
        private UIButton m_quitBtn;

        [SerializeField]
        private TipItem m_item;

        [SerializeField]
        private UILabel m_countdownLabel;

        [SerializeField]
        private GameObject m_successParent;

        [SerializeField]
        private GameObject m_goSuccessBg;

        [SerializeField]
        private GameObject m_effectPrefab;

        [SerializeField]
        private UILabel m_ringName;

        [SerializeField]
        private UILabel m_ringName2;

        [SerializeField]
        private UITexture m_ringIcon;

        /// <summary>
        /// Stored before the empty-text check, so the callback still runs when there are no
        /// rewards.
        /// </summary>
        private Action m_doneAction;

        private List<TipItem> m_itemList = new List<TipItem>();

        private uint m_Timer;

        private int m_CountDown;

        /// <summary>
        /// Horizontal step between reward items in local units.
        /// </summary>
        private int m_width = 80;

        protected override void Start()
        {
            base.Start();
            m_goSuccessBg.SetActive(false);
            EventDelegate.Add(m_quitBtn.onClick, onQuitClick);
        }

        private void onQuitClick()
        {
            F_OnCloseToDo();
        }

        /// <summary>
        /// Entries are separated by ';' and fields by '_' in the order id, count, bind flag, job
        /// filter. For example, "1001_5_1" shows item 1001 with count 5, bound because 1 &gt; 0.
        /// When a fourth field is present, it is checked with the player's job through
        /// UtilJob.IsFitJob, and the entry is skipped if the check fails. Ids of 0 or less are
        /// skipped. Empty text returns before the effect, the ring and the countdown.
        /// </summary>
        public void SetItems(string txt, Action pAct,int pRingId = 13)
        {
            m_doneAction = pAct;
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }

            string[] items = txt.Split(new char[] { ';' });
            int jobId = BattleMgr.GetInstance().V_UserModel.V_Job;
            
            for (int i = 0; i < items.Length; i++)
            {
                if(string.IsNullOrEmpty(items[i]))
                {
                    continue;
                }
                string[] item = items[i].Split(new char[] { '_' });
                int count = item.Length;
                if (count < 1)
                {
                    return;
                }
                int itemId = int.Parse(item[0]);
                bool IsFitReq = false;
                if(count > 3)
                {
                    if (!UtilJob.IsFitJob(item[3], jobId))
                    {
                        IsFitReq = true;
                    }
                }

                if (IsFitReq)
                {
                    continue;
                }
                
                if (itemId > 0)
                {
                    // Each reward is a clone of the template placed under the template's parent;
                    // reposition then spreads the clones around the template's position.
                    GameObject tipObj = GameObject.Instantiate(m_item.gameObject);
                    if (null != tipObj)
                    {
                        tipObj.SetActive(true);
                        tipObj.transform.parent = m_item.transform.parent;
                        tipObj.transform.localScale = Vector3.one;
                        tipObj.transform.localPosition = Vector3.zero;
                        TipItem tip = tipObj.GetComponent<TipItem>();
                        if (null != tip)
                        {
                            m_itemList.Add(tip);
                            tip.F_Refresh(itemId);

                            if (count > 1)
                            {
                                tip.F_SetNum(int.Parse(item[1]));
                            }

                            if (item.Length > 2)
                            {
                                bool bind = int.Parse(item[2]) > 0 ? true : false;
                                tip.F_SetBind(bind);
                            }
                        }
                    }
                }
                
            }

            reposition();
            addEffect();
            refreshRing(pRingId);

            m_CountDown = 30;
            // OnTimer lowers m_CountDown by one per tick, so starting at 30 the window closes on
            // the 30th tick.
            m_Timer = TimerHeap.AddTimer(0, 1000, OnTimer);
            EventMgr.GetInstance().RaiseEvent(Define.EM_EventType.PlaySound.ToString(), new object[] { Define.EM_EventSoundType.DungeonDoneSuccess });
        }

        private void refreshRing(int pRingId)
        {
            CRing rInfo = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(pRingId);

            if (rInfo != null)
            {
                m_ringName.text = rInfo.q_name;
                m_ringName2.text = string.Format(Localization.Get("script_PlotDone_desc0"),rInfo.q_name);

                string strPath = PathHelper.GetInstance().F_GetResPath(Define.EM_ResPathStyle.RingIcon, rInfo.q_icon);           
                TextureAtlas.GetInstance().F_SetTexture(m_ringIcon, Define.EM_ResPathStyle.RingIcon, rInfo.q_icon);
            }
        }

        /// <summary>
        /// Also stops when this component has been destroyed, using Unity's destroyed-object check
        /// on this.
        /// </summary>
        private void OnTimer()
        { 
            m_CountDown --;
            m_countdownLabel.text = string.Format(Localization.Get("dungeon_exit"), m_CountDown);
            if (m_CountDown <= 0 || !this)
            {
                ClearTimer();
                OnClickCloseBtn();
            }

        }

        /// <summary>
        /// Resetting m_Timer to 0 makes a second call do nothing, as when OnTimer clears the timer
        /// and OnDestroy runs later.
        /// </summary>
        private void ClearTimer()
        {
            if (m_Timer > 0)
            {
                TimerHeap.DelTimer(m_Timer);
            }

            m_Timer = 0;
        }

        /// <summary>
        /// The effect is parented 110 units below the success parent. The background appears after
        /// a 400 timer delay, with a null check in case the window is gone by then.
        /// </summary>
        private void addEffect()
        {
            GameObject go = GameObject.Instantiate(m_effectPrefab);

            if (go != null)
            {
                go.transform.parent = m_successParent.transform;
                go.transform.localPosition = new Vector3(0f, -110f, 0f);
                go.transform.localScale = Vector3.one;
            }

            TimerHeap.AddTimer(400, 0, () =>
            {
                if (m_goSuccessBg != null)
                {
                    m_goSuccessBg.SetActive(true);
                }
            });
        }

        /// <summary>
        /// Centres the row on the template. For 2 items, startX = -0*82 - 40 - 1 = -41, giving x
        /// -41 and 39. For 3 items, startX = -1*82 = -82, giving -82, -2 and 78.
        /// </summary>
        private void reposition()
        {
            int count = m_itemList.Count;
            int startX = count % 2 == 0 ? -(count / 2 - 1) * (m_width + 2) - m_width / 2 - 1 : -(count - 1) / 2 * (m_width + 2);
            for (int i = 0; i < count; i++)
            {
                m_itemList[i].transform.localPosition = m_item.transform.localPosition + new Vector3(startX + m_width * i, 0f);
            }
        }

        /// <summary>
        /// The done callback runs before the timer is cleared and the base cleanup happens.
        /// </summary>
        protected override void OnDestroy()
        {
            if (m_doneAction != null)
            {
                m_doneAction();
            }
            ClearTimer();
            base.OnDestroy();
        }

        /// <summary>
        /// Always allows opening, after starting the second-level window effect.
        /// </summary>
        public override bool F_CheckCanOpen()
        {
            base.ShowSecondLevelWindowEffect();
            return true;
        }

        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinPlotDone;
        }
    }
}
