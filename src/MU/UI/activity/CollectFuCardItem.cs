/*
 * Drives one flippable card in the collect-Fu activity. F_RefreshCardItem puts the card into one
 * of four display states kept in isOpen, and only state 0 lets a click go further. A click runs
 * F_Open, which checks the activity end time, the card state, gold, bag space and an optional
 * confirmation before it sends the open request and starts the rotation tween on timers. Each
 * rotation finish calls Open. The first finish after Start replays the turn from 90 to 0 degrees,
 * and any later finish asks the activity model to refresh. The position tween's finish clears the
 * model's play flag and only then hooks F_Open to the button.
 */
using System;
using MU.UI;
using Core.Panel;
using Core.Timer;
using System.Collections.Generic;
using MU.Data.Config;
using MU.Common;
using MU.Manager;
using MU.Scence.Battle;
using MU.Bag;
using MU.Define;
using UnityEngine;

namespace MU.UI.activity
{
    public class CollectFuCardItem : BaseTabPanel
    {
        #region 编辑器属性
        [SerializeField]
        private GameObject m_Fu;
        [SerializeField]
        private GameObject m_Fu_bg;
        [SerializeField]
        private GameObject m_Item;//道具
        /// <summary>
        /// Card index set by F_SetNum and sent with the open request.
        /// </summary>
        private int No;
        [SerializeField]
        private GameObject m_Out;
        [SerializeField]
        private GameObject m_In;

        #endregion

        /// <summary>
        /// Display state written by F_RefreshCardItem (0 to 3); F_Open only proceeds when it is 0.
        /// </summary>
        private byte isOpen;

        private TweenPosition tp;
        private TweenRotation tr;
        private TweenScale ts;

        private uint DelayTime;

        /// <summary>
        /// Set by Start or F_SetStart and cleared by Open, so only the next rotation finish replays
        /// the turn-in and later finishes trigger a model refresh.
        /// </summary>
        private bool isStart = false;

        protected override void Awake()
        {
            base.Awake();
            // All three tweens must sit on this same GameObject; they are read in Awake, before
            // the handlers below use them.
            tp = GetComponent<TweenPosition>();
            tr = GetComponent<TweenRotation>();
            ts = GetComponent<TweenScale>();
            //如果进来界面并不用播放动画 则注册点击事件 以免动画改变目前的scale值
            if (!ActivityMgr.GetInstance().V_Model.F_GetWinCollectFuAniPlay())
            {
                EventDelegate.Add(this.transform.GetComponent<UIButton>().onClick, new EventDelegate.Callback(F_Open));
            }
            // Every rotation finish, from F_Open's timers or from Open's own replay, comes back
            // through Open.
            EventDelegate.Add(tr.onFinished, Open);

            // When the slide-in animation plays, the click only starts calling F_Open once the
            // card has reached its place, so a click cannot flip a card that is still moving.
            EventDelegate.Add(tp.onFinished, delegate()
            {
                ActivityMgr.GetInstance().V_Model.F_SetWinCollectFuAniPlay(false);
                EventDelegate.Add(this.transform.GetComponent<UIButton>().onClick, new EventDelegate.Callback(F_Open));
            });
        }

        void Start()
        {
            isStart = true;
        }

        /// <summary>
        /// 刷新卡牌显示
        /// </summary>
        /// <param name="p_isOpen"></param>
        public void F_RefreshCardItem(byte p_isOpen, string item = null)
        {
            //第一种 正面
            if (p_isOpen == 0)
            {
                isOpen = 0;
                // In state 0 a click also plays the scale tween through PlayScale, as press
                // feedback before F_Open acts.
                EventDelegate.Add(this.transform.GetComponent<UIButton>().onClick, new EventDelegate.Callback(PlayScale));
                m_Out.SetActive(true);
                m_In.SetActive(false);
                m_Fu.SetActive(false);
                m_Fu_bg.SetActive(false);
                m_Item.SetActive(false);
            }
            //第二种 反面
            else if (p_isOpen == 1)
            {
                isOpen = 1;
                // States 1 to 3 detach the scale feedback and reset the scale to 1, because the
                // scale tween may have left the card enlarged.
                EventDelegate.Remove(this.transform.GetComponent<UIButton>().onClick, new EventDelegate.Callback(PlayScale));
                this.transform.localScale = new Vector3(1f, 1f, 1f);
                m_Out.SetActive(false);
                m_In.SetActive(true);
                m_Fu.SetActive(true);
                m_Fu_bg.SetActive(true);
                m_Item.SetActive(false);
            }
            //第三种 已开
            else if (p_isOpen == 2 && item != null)
            {
                // Reached only when item is non-null; state 2 with a null item falls through to
                // the waiting state below.
                isOpen = 2;
                EventDelegate.Remove(this.transform.GetComponent<UIButton>().onClick, new EventDelegate.Callback(PlayScale));
                this.transform.localScale = new Vector3(1f, 1f, 1f);
                m_Out.SetActive(false);
                m_In.SetActive(true);
                m_Fu.SetActive(false);
                m_Fu_bg.SetActive(false);
                m_Item.SetActive(true);
                // Only the first ';' entry is used, read as id_count_bind; for example
                // "1001_5_1;2002_1_0" calls F_RefreshItem(1001, 5, 1).
                string[] items = item.Split(';');
                string[] _items = items[0].Split('_');
                m_Item.GetComponent<CollectFuItem>().F_RefreshItem(int.Parse(_items[0]), long.Parse(_items[1]), int.Parse(_items[2]));
            }
            //第四种 等待翻页
            else
            {
                // Any other value, including 2 with no item, shows the inner side empty and asks
                // the server for fresh collect-Fu data.
                isOpen = 3;
                EventDelegate.Remove(this.transform.GetComponent<UIButton>().onClick, new EventDelegate.Callback(PlayScale));
                this.transform.localScale = new Vector3(1f, 1f, 1f);
                m_Out.SetActive(false);
                m_In.SetActive(true);
                m_Fu.SetActive(false);
                m_Fu_bg.SetActive(false);
                m_Item.SetActive(false);
                ActivityMgr.GetInstance().V_NetLogic.F_ReqCollectFuMessage();
            }
        }

        /// <summary>
        /// 设置卡牌编号
        /// </summary>
        /// <param name="p_Num"></param>
        public void F_SetNum(int p_Num)
        {
            No = p_Num;
        }

        /// <summary>
        /// 设置初始化
        /// </summary>
        /// <param name="p_isStart"></param>
        public void F_SetStart(bool p_isStart)
        {
            isStart = p_isStart;
        }

        public void F_Open()
        {
            // The activity time string is split on '|' and its second part is read as the end
            // time; the card may only open while that end time, as an int, is still after the
            // server time.
            if (Util.F_ConvertDateTimeInt(Convert.ToDateTime(ActivityMgr.GetInstance().V_Model.F_GetCollectFuActivityTime().Split('|')[1])) - BattleMgr.V_ServerTime > 0)
            {
                // A card in any other state, or one the model marks as not openable, only writes a
                // log line.
                if (isOpen == 0 && ActivityMgr.GetInstance().V_Model.F_GetCanOpen())
                {
                    // The player's gold must cover the flip price the model gives.
                    if ((int)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD) >= ActivityMgr.GetInstance().V_Model.F_GetCollectFuPrice())
                    {
                        //背包是否有足够的空间
                        CGlobal config = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1319);
                        // The free bag space must be at least the int value of global config 1319,
                        // or the open is refused with system message 227001.
                        if (BagMgr.GetInstance().V_BagModel.F_GetPackSpace() >= config.q_int_value)
                        {
                            //是否提示
                            if (ActivityMgr.GetInstance().V_Model.F_GetWinCollectFuAlertShow())
                            {
                                // The alert opens with its toggle unticked; its callback gets
                                // args[0] as confirm and args[1] as the toggle value.
                                UIManager.GetInstance().F_ShowAlert(EM_AlertType.AlertCollectFu, null, delegate(BaseAlert view)
                                {
                                    AlertCollectFu alert = (AlertCollectFu)view;
                                    alert.F_SetToggleValue(false);
                                    alert.F_Refresh(string.Format(Localization.Get("design_flop_spend_desc2"), ActivityMgr.GetInstance().V_Model.F_GetCollectFuPrice()), Localization.Get("script_CollectFuCardItem_desc0"), string.Empty);
                                },
                                delegate(EM_AlertType type, object[] args)
                                {
                                    if (args != null && args.Length > 0)
                                    {
                                        bool _isOk = (bool)args[0];
                                        if (_isOk)
                                        {
                                            // Ticking the toggle stores false, so later clicks
                                            // skip the alert and go straight to the request.
                                            ActivityMgr.GetInstance().V_Model.F_SetWinCollectFuAlertShow(!(bool)args[1]);
                                            ActivityMgr.GetInstance().V_NetLogic.F_ReqOpenCard(No, ActivityMgr.GetInstance().V_Model.F_GetCollectFuPrice());
                                            //停一会播放动画
                                            TimerHeap.AddTimer(150, 0,     ////动画
                                                    delegate
                                                    {
                                                        this.transform.localScale = new Vector3(1f, 1f, 1f);
                                                    });

                                            TimerHeap.AddTimer(250, 0,     ////动画
                                                 delegate
                                                 {
                                                     tr.PlayForward();
                                                 });
                                        }
                                        else
                                        {
                                            this.transform.localScale = new Vector3(1f, 1f, 1f);
                                        }
                                    }

                                    // Runs after any answer, including a cancel or a call with no
                                    // args, so the card never stays enlarged.
                                    this.transform.localScale = new Vector3(1f, 1f, 1f);
                                }, false);
                            }
                            else
                            {
                                ActivityMgr.GetInstance().V_NetLogic.F_ReqOpenCard(No, ActivityMgr.GetInstance().V_Model.F_GetCollectFuPrice());
                                //停一会播放动画
                                TimerHeap.AddTimer(150, 0,     ////动画
                                        delegate
                                        {
                                            this.transform.localScale = new Vector3(1f, 1f, 1f);
                                        });

                                TimerHeap.AddTimer(250, 0,     ////动画
                                     delegate
                                     {
                                         tr.PlayForward();
                                     });
                            }
                        }
                        else
                        {
                            // Not enough bag space: the card resets its scale and shows message
                            // 227001 if it is configured.
                            TimerHeap.AddTimer(100, 0,
                             delegate
                             {
                                 this.transform.localScale = new Vector3(1f, 1f, 1f);
                             });
                            CSystemmessage system = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(227001);
                            if (system != null)
                            {
                                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { system.q_system_message }, false, true);
                            }
                        }
                    }
                    else
                    {
                        // Not enough gold: the card resets its scale, shows a tip and opens the
                        // buy-gold panel with an empty callback.
                        TimerHeap.AddTimer(100, 0,
                               delegate
                               {
                                   this.transform.localScale = new Vector3(1f, 1f, 1f);
                               });
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { Localization.Get("design_flop_prompt_desc") }, false, true);
                        UIManager.GetInstance().F_ShowBuyGoldPanel(delegate(EM_AlertType Type, object[] args)
                        {

                        }, false);
                    }
                }
                else
                {
                    Debuger.Log("已经开过了");
                }
            }
            else
            {
                // The activity has ended: the card resets its scale and shows message 227003 if it
                // is configured.
                TimerHeap.AddTimer(100, 0,
                delegate
                {
                    this.transform.localScale = new Vector3(1f, 1f, 1f);
                });
                CSystemmessage system = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(227003);
                if (system != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { system.q_system_message }, false, true);
                }
            }

        }

        void Open()
        {
            if (isStart)
            {
                // The rotation is reset to turn from 90 to 0 degrees with the inner side showing,
                // and isStart is cleared so that this replay's own finish goes to the refresh
                // branch.
                tr.from = new Vector3(0f, 90f, 0f);
                tr.to = new Vector3(0f, 0f, 0f);
                this.transform.localScale = new Vector3(1f, 1f, 1f);
                m_In.SetActive(true);
                m_Out.SetActive(false);
                tr.ResetToBeginning();
                tr.PlayForward();
                isStart = false;
            }
            else if (!isStart)
            {
                ActivityMgr.GetInstance().V_Model.Refresh(EM_ActivityEvent.CollectFu);
            }
        }

        /// <summary>
        /// The stored time is not read anywhere else in this class.
        /// </summary>
        public void F_SetDelayTime(uint time)
        {
            DelayTime = time;
        }

        /// <summary>
        /// Sets the position tween's endpoints; PlayAni must be called after this, and its finish
        /// then hooks F_Open to the click.
        /// </summary>
        public void F_SetAni(Vector3 p_From, Vector3 p_To)
        {
            tp.from = p_From;
            tp.to = p_To;
        }

        public void PlayAni()
        {
            tp.PlayForward();
        }

        /// <summary>
        /// Press feedback added to the click only in state 0, and skipped while the model says no
        /// card can be opened.
        /// </summary>
        public void PlayScale()
        {
            if (ActivityMgr.GetInstance().V_Model.F_GetCanOpen())
            {
                ts.PlayForward();
            }
        }

    }
}
