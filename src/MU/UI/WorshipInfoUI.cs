/*
 * Drives the worship panel: the flower, rock and check buttons act on the statue currently
 * selected in BattleMgr's statue list view. Each click runs a chain of guards (activity open, not
 * in attack PK state, no pending cross-hall move, count below max, no cooldown, a statue selected
 * that F_IsBelong accepts), and the first failing guard shows a system message and stops. Gift
 * clicks walk the player into range when farther than a configured distance, then send
 * F_ReqWorshipGiveOp with 0 for flower or 1 for rock. F_UpdateBtnState must run before clicks to
 * set isNeed2GoCrossGameHall. A second-by-second countdown and tweens that slide this and
 * neighbouring panels are also driven here.
 */
namespace MU.UI
{
    using UnityEngine;

    using Core.MVC;
    using Core.Panel;
    using Core.Timer;

    using MU.Common;
    using MU.Define;
    using MU.Manager;
    using MU.Entity;
    using MU.Scence.Battle;
    using MU.Scence.Battle.EntityView;

    using System;

    public class WorshipInfoUI : View
    {
        [SerializeField]
        UIButton m_FlowerBtn;
        [SerializeField]
        UIButton m_RockBtn;
        [SerializeField]
        UIButton m_CheckBtn;
        [SerializeField]
        TweenPosition m_SkillTw;
        [SerializeField]
        TweenPosition m_ActivityTw;
        [SerializeField]
        TweenPosition m_MiniMapTw;
        [SerializeField]
        DanmuSystem m_DanmuPanel;
        [SerializeField]
        UILabel m_cd;
        [SerializeField]
        UIToggle m_Tog;

        /// <summary>
        /// Taken lazily from this object's own TweenPosition the first time F_ResetToCommon or
        /// F_DoTween runs.
        /// </summary>
        TweenPosition m_MyTw;

        /// <summary>
        /// Supplied from outside through F_SetForeOpenTipsTween and may be null; F_DoTween moves it
        /// with the other panels.
        /// </summary>
        TweenPosition m_ForceTipsTw;

        /// <summary>
        /// Found on the three buttons in Awake, so the buttons must carry a WorshipBtnView before
        /// any refresh or click.
        /// </summary>
        WorshipBtnView m_flowerBtnView;
        WorshipBtnView m_boomBtnView;
        WorshipBtnView m_checkBtnView;

        /// <summary>
        /// Zero means no countdown timer is registered.
        /// </summary>
        uint timerId;
        /// <summary>
        /// End of the countdown on the V_ServerTime scale; remaining seconds are m_CDTime minus the
        /// current V_ServerTime.
        /// </summary>
        int m_CDTime;

        /// <summary>
        /// Its q_int_value is the largest player-to-statue distance at which a gift is sent without
        /// walking first.
        /// </summary>
        MU.Data.Config.CGlobal distanceCfg; //世界最佳赠礼距离

        /// <summary>
        /// Last value passed to F_DoTween, so a force-tips tween attached later can start in the
        /// same position.
        /// </summary>
        bool NowState;

        bool isCanCrossSer;
        /// <summary>
        /// Written only by F_UpdateBtnState and read by GiveFlower and DropRock; it stays false
        /// until that method runs with the activity open.
        /// </summary>
        bool isNeed2GoCrossGameHall;

        /// <summary>
        /// True while F_DoTween has moved the skill tween into group 12; only then do the activity,
        /// minimap and force-tips tweens follow this panel.
        /// </summary>
        bool isControll;

        #region UI逻辑
        MU.Entity.User MySelf
        {
            get
            {
                // These properties read BattleMgr on every access, so they always reflect the
                // current user and selection.
                return BattleMgr.GetInstance().V_UserModel;
            }
        }
        MU.Scence.Battle.EntityView.UserView MySelfView
        {
            get
            {
                return BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
            }
        }

        MU.Scence.Battle.EntityView.WorshipStatueView CurSelectedView
        {
            get
            {
                return BattleMgr.GetInstance().V_AllViewMgr.V_WorshipStatueListView.CurSelected;
            }
        }

        MU.Entity.WorshipStatueModel CurSelected
        {
            get
            {
                // Null when no statue is selected; every button handler checks for that before
                // using it.
                return BattleMgr.GetInstance().V_AllViewMgr.V_WorshipStatueListView.F_CurSelectedStatue();
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Removes the countdown timer so it does not fire against a destroyed view.
            ClearTimer();
        }

        protected override void Awake()
        {
            base.Awake();

            m_flowerBtnView = m_FlowerBtn.GetComponent<WorshipBtnView>();
            m_boomBtnView = m_RockBtn.GetComponent<WorshipBtnView>();
            m_checkBtnView = m_CheckBtn.GetComponent<WorshipBtnView>();

            // Each global config's q_int_value initialises its button view.
            MU.Data.Config.CGlobal flowerConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1807);
            MU.Data.Config.CGlobal boomConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1808);
       
            m_flowerBtnView.F_Init(flowerConfig.q_int_value);
            m_boomBtnView.F_Init(boomConfig.q_int_value);

            // Read once and kept for every later distance check.
            if (distanceCfg == null)
            {
                distanceCfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1817);
            }
        }

        void Start()
        {
            // Clicks are registered after Init, by which point Awake has already set up the button
            // views they use.
            Init(ActivityMgr.GetInstance().V_Model);
            EventDelegate.Add(m_FlowerBtn.onClick, new EventDelegate.Callback(GiveFlower));
            EventDelegate.Add(m_RockBtn.onClick, new EventDelegate.Callback(DropRock));
            EventDelegate.Add(m_CheckBtn.onClick, new EventDelegate.Callback(Check));
        }

        void AddDanmu(params object[] args)
        {
        }

        void Check()
        {
            // A player in attack PK state cannot check statues; only the message is shown.
            if (BattleMgr.GetInstance().V_UserModel.V_PkState == EM_PkState.Attack)
            {
                MU.Data.Config.CSystemmessage systemMessage = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273022); 
                if (systemMessage != null)
                {
                    string message = systemMessage.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                }
                return;
            }
            if (CurSelected != null)
            {
                // Only a statue accepted by F_IsBelong is queried from the server; any other
                // selection gets a message instead.
                if (CurSelected.F_IsBelong())
                {
                    ActivityMgr.GetInstance().V_NetLogic.F_ReqStatueInfo(CurSelected.V_ID);
                }
                else
                {
                    MU.Data.Config.CSystemmessage systemMessage = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273006);
                    if (systemMessage != null)
                    {
                        string message = systemMessage.q_system_message;
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                    }
                }
            }
            else
            {
                MU.Data.Config.CSystemmessage systemMessage = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273018);
                if (systemMessage != null)
                {
                    string message = systemMessage.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                }
            }
        }

        public void F_RefreshNum(int flower, int boom)
        {
            m_flowerBtnView.F_RefreshNum(flower);
            m_boomBtnView.F_RefreshNum(boom);
        }

        /// <summary>
        /// Type 0 starts the flower cooldown; any other value starts the rock cooldown.
        /// </summary>
        public void F_RefreshCountDown(int type)
        {
            if (type == 0)
            {
                m_flowerBtnView.F_CoolDownStart();
            }
            else
            {
                m_boomBtnView.F_CoolDownStart();
            }
        }

        public void F_RefreshTime(bool v, long t)
        {
            // The parent of the countdown label is shown or hidden as a whole.
            m_cd.transform.parent.gameObject.SetActive(v);
            if (v)
            {
                // t is taken as milliseconds since the Unix epoch; dtime becomes that end moment
                // in local time.
                long cdTime = t / 1000;
                DateTime dtime = DateTime.MinValue;
                dtime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(cdTime);
                // Remaining local seconds plus the current server time put the end on the
                // V_ServerTime scale. Example: an end 90 s away with V_ServerTime at 1000 gives
                // m_CDTime 1090, and Timer then shows 90, 89 and so on.
                m_CDTime = (int)dtime.Subtract(DateTime.Now).TotalSeconds + BattleMgr.V_ServerTime;
                // Any earlier timer is removed first so only one countdown updates the label.
                if (timerId != 0)
                {
                    TimerHeap.DelTimer(timerId);
                }
                // Each tick recomputes from V_ServerTime, so the shown value does not depend on
                // how exactly the ticks are spaced.
                timerId = TimerHeap.AddTimer(0, 1000, Timer, 0);
            }
            else
            {
                ClearTimer();
            }
        }

        void Timer()
        {
            // Unity's overloaded == null makes this catch a destroyed component before m_cd is
            // used.
            if (this == null || this.gameObject == null || m_cd == null)
            {
                return;
            }
            // Stops only once the remainder is below zero, so a remainder of 0 is still shown for
            // one tick.
            if (m_CDTime - BattleMgr.V_ServerTime < 0)
            {
                ClearTimer();
                return;
            }
            m_cd.text = Util.F_Time2CNString(m_CDTime - BattleMgr.V_ServerTime);
        }

        void ClearTimer()
        {
            if (timerId != 0)
            {
                TimerHeap.DelTimer(timerId);
            }
            // The label is blanked whether or not a timer was running.
            m_cd.text = string.Empty;
        }

        void GiveFlower()
        {
            if (!ActivityMgr.GetInstance().V_Model.V_IsWorshipOpen)
            {
                MU.Data.Config.CSystemmessage systemMessage = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273007);
                if (systemMessage != null)
                {
                    string message = systemMessage.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                }
                return;
            }

            // Guards run in a fixed order, and the first one that fails shows its message and
            // stops the click.
            if (BattleMgr.GetInstance().V_UserModel.V_PkState == EM_PkState.Attack)
            {
                MU.Data.Config.CSystemmessage systemMessage = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273022);
                if (systemMessage != null)
                {
                    string message = systemMessage.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                }
                return;
            }

            if (isNeed2GoCrossGameHall)
            {
                MU.Data.Config.CSystemmessage systemMessage = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273003);
                if (systemMessage != null)
                {
                    string message = systemMessage.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                }
                return;
            }

            // Checked before the cooldown, so a player at the limit sees the limit message even
            // while cooling down.
            if (m_flowerBtnView.F_IsMax())
            {
                MU.Data.Config.CSystemmessage systemMessage = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273008);
                if (systemMessage != null)
                {
                    string message = systemMessage.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                }
                return;
            }
            if (m_flowerBtnView.F_IsCoolDowning())
            {
                MU.Data.Config.CSystemmessage systemMessage = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273009);
                if (systemMessage != null)
                {
                    string message = systemMessage.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                }
                return;
            }
            //送花
            if (CurSelected != null)
            {
                if (CurSelected.F_IsBelong())
                {
                    // The world distance is compared with the configured integer distance.
                    float dis = Vector3.Distance(MySelfView.transform.position, CurSelectedView.transform.position);
                    if (dis > distanceCfg.q_int_value)
                    {
                        // The negated offset points from the statue back toward the player, so the
                        // reachable spot is chosen on the player's side within range.
                        Vector3 deltDir = CurSelectedView.transform.position - MySelfView.transform.position;
                        Vector3 dirToMove = CurSelectedView.V_EntityPos.F_GetCanMovePosInRage(-deltDir, distanceCfg.q_int_value);
                        // The request is sent in the arrival callback and reads CurSelected then,
                        // so it goes to whatever statue is selected on arrival.
                        MySelfView.F_GotoSpDest(SceneMgr.GetInstance().V_CurrentMapId, dirToMove, 2, ()=>
                        {  ActivityMgr.GetInstance().V_NetLogic.F_ReqWorshipGiveOp(CurSelected.V_ID, 0); });   
                        return;
                    }
                    ActivityMgr.GetInstance().V_NetLogic.F_ReqWorshipGiveOp(CurSelected.V_ID, 0);
                }
                else
                {
                    MU.Data.Config.CSystemmessage systemMessage = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273006);
                    if (systemMessage != null)
                    {
                        string message = systemMessage.q_system_message;
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                    }
                }
            }
            else
            {
                MU.Data.Config.CSystemmessage systemMessage = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273018);
                if (systemMessage != null)
                {
                    string message = systemMessage.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                }
            }
        }

        static Action< Core.Panel.BaseAlert> efh;
        /// <summary>
        /// Uses the same guard order as GiveFlower, checked against the rock button view, and adds
        /// a confirmation when the target statue is the player's own guild's.
        /// </summary>
        void DropRock()
        {
            if (!ActivityMgr.GetInstance().V_Model.V_IsWorshipOpen)
            {
                MU.Data.Config.CSystemmessage systemMessage = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273007);
                if (systemMessage != null)
                {
                    string message = systemMessage.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                }
                return;
            }

            if (BattleMgr.GetInstance().V_UserModel.V_PkState == EM_PkState.Attack)
            {
                MU.Data.Config.CSystemmessage systemMessage = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273022);
                if (systemMessage != null)
                {
                    string message = systemMessage.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                }
                return;
            }

            if (isNeed2GoCrossGameHall)
            {
                MU.Data.Config.CSystemmessage systemMessage = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273003);
                if (systemMessage != null)
                {
                    string message = systemMessage.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                }
                return;
            }

            if (m_boomBtnView.F_IsMax())
            {
                MU.Data.Config.CSystemmessage systemMessage = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273008);
                if (systemMessage != null)
                {
                    string message = systemMessage.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                }
                return;
            }
            if (m_boomBtnView.F_IsCoolDowning())
            {
                MU.Data.Config.CSystemmessage systemMessage = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273009);
                if (systemMessage != null)
                {
                    string message = systemMessage.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                }
                return;
            }
            //送炸弹
            if (CurSelected != null)
            {
                if (CurSelected.F_IsBelong())
                {
                    // The alert appears only while the model flag is on and the player has a
                    // non-zero guild id.
                    if (ActivityMgr.GetInstance().V_Model.V_IsShowAlertWhenBoomMyGuild && MySelf.F_GetProperty(EM_Property.GUILDID) != 0)
                    {
                        if (CurSelected.V_RealGuildName.Equals(MySelf.V_GuildName))
                        {
                            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemThirdAlert, null,  
                                (View) => {
                                    SystemThirdAlert stAlert = (SystemThirdAlert)View;
                                    string content = Localization.Get("design_mobai_desc8");
                                    stAlert.F_Refresh(content, Localization.Get("design_actifactConsume_nolongerAfraid"), string.Empty);
                                    stAlert.F_SetToggleValue(false);
                                }, (type, o) =>
                                {
                                    if (o != null && o.Length > 0)
                                    {
                                        // o[0] is whether the player confirmed, o[1] is the toggle
                                        // state; ticking the toggle turns off this alert for later
                                        // drops.
                                        bool sure = (bool)o[0];
                                        bool selected = (bool)o[1];
                                        ActivityMgr.GetInstance().V_Model.V_IsShowAlertWhenBoomMyGuild = !selected;
                                        // The rock is dropped only on confirmation; cancelling
                                        // still saves the toggle choice.
                                        if (sure)
                                        {
                                            DropTheBoom();
                                        }
                                    }
                                },true,false);
                        }
                        else
                        {
                            DropTheBoom();
                        }
                    }
                    else
                    {
                        DropTheBoom();
                    }
                }
                else
                {
                    MU.Data.Config.CSystemmessage systemMessage = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273006);
                    if (systemMessage != null)
                    {
                        string message = systemMessage.q_system_message;
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                    }
                }
            }
            else
            {
                MU.Data.Config.CSystemmessage systemMessage = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273018);
                if (systemMessage != null)
                {
                    string message = systemMessage.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
                }
            }
        }

        /// <summary>
        /// Same approach-then-send path as GiveFlower, with op 1 and no guards of its own, so
        /// callers must have passed them.
        /// </summary>
        void DropTheBoom()
        {
            float dis =  Vector3.Distance(MySelfView.transform.position, CurSelectedView.transform.position);
            if (dis > distanceCfg.q_int_value)
            {
                Vector3 deltDir = CurSelectedView.transform.position - MySelfView.transform.position;
                Vector3 dirToMove = CurSelectedView.V_EntityPos.F_GetCanMovePosInRage(-deltDir, distanceCfg.q_int_value);
                MySelfView.F_GotoSpDest(SceneMgr.GetInstance().V_CurrentMapId, dirToMove, 2, () => { ActivityMgr.GetInstance().V_NetLogic.F_ReqWorshipGiveOp(CurSelected.V_ID, 1); });
                return;
            }
            ActivityMgr.GetInstance().V_NetLogic.F_ReqWorshipGiveOp(CurSelected.V_ID, 1);
        }

        /// <summary>
        /// 刷新按钮状态
        /// </summary>
        public void F_UpdateBtnState(bool v)
        {
            // With v false the button states are left unchanged.
            if (v)
            {
                // When the activity is closed the gift buttons are disabled and the check button
                // follows F_IsBelong; with no selection the check button is left as it was.
                if (!ActivityMgr.GetInstance().V_Model.V_IsWorshipOpen)
                {
                    m_flowerBtnView.F_SetBtnState(false);
                    m_boomBtnView.F_SetBtnState(false);

                    if (CurSelected != null)
                    {
                        m_checkBtnView.F_SetBtnState(CurSelected.F_IsBelong());
                    }
                }
                else
                {
                    // In attack state all three buttons are disabled, and isNeed2GoCrossGameHall
                    // keeps its previous value.
                    if (BattleMgr.GetInstance().V_UserModel.V_PkState == EM_PkState.Attack)
                    {
                        m_flowerBtnView.F_SetBtnState(false);
                        m_boomBtnView.F_SetBtnState(false);
                        m_checkBtnView.F_SetBtnState(false);
                        return;
                    }

                    isCanCrossSer = FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.Island2);
                    // A pending cross-hall move is needed only when the Island2 function is open
                    // and the player is not already in the cross game hall.
                    if (isCanCrossSer && !DungeonMgr.GetInstance().V_Model.F_IsInCrossGameHall())
                    {
                        m_flowerBtnView.F_SetBtnState(false);
                        m_boomBtnView.F_SetBtnState(false);
                        isNeed2GoCrossGameHall = true;
                    }
                    else
                    {
                        isNeed2GoCrossGameHall = false;
                    }

                    if (CurSelected != null)
                    {
                        // While a cross-hall move is pending only checking stays possible;
                        // otherwise all three buttons follow F_IsBelong for the selected statue.
                        if (isNeed2GoCrossGameHall)
                        {
                            m_flowerBtnView.F_SetBtnState(false);
                            m_boomBtnView.F_SetBtnState(false);
                            m_checkBtnView.F_SetBtnState(CurSelected.F_IsBelong());
                        }
                        else
                        {
                            m_flowerBtnView.F_SetBtnState(CurSelected.F_IsBelong());
                            m_boomBtnView.F_SetBtnState(CurSelected.F_IsBelong());
                            m_checkBtnView.F_SetBtnState(CurSelected.F_IsBelong());
                        }
                    }
                    else
                    {
                        m_flowerBtnView.F_SetBtnState(false);
                        m_boomBtnView.F_SetBtnState(false);
                        m_checkBtnView.F_SetBtnState(false);
                    }
                    
                }
            }
        }
        /// <summary>
        /// 侦听强开信息的面板
        /// </summary>
        public void F_SetForeOpenTipsTween(TweenPosition tw)
        {
            m_ForceTipsTw = tw;
            // If the panel is currently shown, the newly attached tween moves forward at once to
            // match the others.
            if (tw != null && NowState)
            {
                tw.PlayForward();
            }
        }

        public void F_SetDanmuTog(bool v)
        {
            m_DanmuPanel.F_SetActive(v);
            // Switching danmu off also clears any danmu already on screen.
            if (!v)
            {
                m_DanmuPanel.ClearDanmu();
            }
        }

        public void F_DammuToggle(bool v)
        {
            // Also toggles the danmu GameObject itself, unlike F_SetDanmuTog.
            m_DanmuPanel.gameObject.SetActive(v);
            m_DanmuPanel.F_SetActive(v);
        }

        public void F_ResetToCommon()
        {
            if (m_MyTw == null)
            {
                m_MyTw = this.GetComponent<TweenPosition>();
            }
            // Snaps the panel and the skill bar straight to their start positions without playing
            // the tweens.
            m_MyTw.value = m_MyTw.from;

            m_SkillTw.value = m_SkillTw.from;
        }

        public void F_DoTween(bool v)
        {
            NowState = v;
            if (m_MyTw == null)
            {
                m_MyTw = this.GetComponent<TweenPosition>();
            }
            if (ActivityMgr.GetInstance().V_Model.V_IsInWorshipArea)
            {
                // tweenGroup doubles as a marker: 2 means the skill bar is in its normal place, 12
                // that it has been moved for the worship area, so each branch runs only once per
                // change.
                if (m_SkillTw.tweenGroup == 2)
                {
                    m_SkillTw.tweenGroup = 12;
                    m_SkillTw.PlayForward();
                    isControll = true;
                }
            }
            else
            {
                if (m_SkillTw.tweenGroup != 2)
                {
                    m_SkillTw.tweenGroup = 2;
                    MainUIView mainUI = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
                    if (mainUI != null)
                    {
                        // Leaving the area reverses the skill bar only while the main UI joystick
                        // is expanded.
                        if (mainUI.F_IsJostickExpand())
                        {
                            m_SkillTw.PlayReverse();
                        }
                    }
                    if (m_ActivityTw != null)
                    {
                        m_ActivityTw.PlayReverse();
                    }
                    if (m_MiniMapTw != null)
                    {
                        m_MiniMapTw.PlayReverse();
                    }

                    if (m_ForceTipsTw != null)
                    {
                        m_ForceTipsTw.PlayReverse();
                    }

                    // Leaving the area returns the neighbouring panels and stops them following
                    // this panel's tween.
                    isControll = false;
                }
            }

            // Example: entering the area with v true plays the skill bar, this panel and the
            // activity, minimap and force-tips tweens forward; v false then reverses this panel
            // and those three.
            if (v)
            {
                m_MyTw.PlayForward();
                if (isControll)
                {
                    if (m_ActivityTw != null)
                    {
                        m_ActivityTw.PlayForward();
                    }
                    if (m_MiniMapTw != null)
                    {
                        m_MiniMapTw.PlayForward();
                    }
                    if (m_ForceTipsTw != null)
                    {
                        m_ForceTipsTw.PlayForward();
                    }
                }
            }
            else
            {
                m_MyTw.PlayReverse();
                if (isControll)
                {
                    if (m_ActivityTw != null)
                    {
                        m_ActivityTw.PlayReverse();
                    }
                    if (m_MiniMapTw != null)
                    {
                        m_MiniMapTw.PlayReverse();
                    }
                    if (m_ForceTipsTw != null)
                    {
                        m_ForceTipsTw.PlayReverse();
                    }
                }
            }
        }
        #endregion
    }
}
