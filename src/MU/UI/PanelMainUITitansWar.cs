/*
 * Drives the in-battle overlay for the Titans War mode. It covers the honor title and its level-up
 * prompt, the ally and enemy head icons with HP and revive timers, the kill score and rank table,
 * queued kill broadcasts, the attack, defend and gather command tips, the return-to-revive-point
 * cooldown, the end-of-battle countdown and idle detection. Data arrives through model events
 * bound in Awake and the DungeonMessage event. Handlers fill a broadcast queue, a tip list and
 * timer fields, and Update drains and advances them every frame. ResetData clears this shared
 * state on both creation and destruction.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MU.Define;
using MU.Tool;
using MU.Data;
using MU.Data.Net;
using MU.Common;
using MU.Scence.Battle;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle.EntityView;
using MU.Data.Config;
using Core.Sound;

namespace MU.UI
{
    /// <summary>
    /// Its event handlers are attached through the base class's BindModel after Init has been given
    /// the Titans War model.
    /// </summary>
    public class PanelMainUITitansWar : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        UISprite m_HonorIcon;
        [SerializeField]
        UILabel m_HonorIconText;
        [SerializeField]
        UIButton m_HonorIconBtn;
        /// <summary>
        /// Shown only while the current title's experience meets the requirement; its UIButton
        /// sends the title level-up request.
        /// </summary>
        [SerializeField]
        GameObject m_CanLvUp;
        [SerializeField]
        UILabel m_LvUpText;

        /// <summary>
        /// Visible only while the honor icon is held down, because the press handler passes the
        /// press state straight to SetActive.
        /// </summary>
        [SerializeField]
        GameObject m_HonorTipObj;
        [SerializeField]
        UISprite m_TipHonorIcon;
        [SerializeField]
        UILabel m_TipHonorIconText;
        [SerializeField]
        UILabel m_HonorTipTitle;
        [SerializeField]
        UILabel m_HonorTipValue;
        /// <summary>
        /// The effect is restarted by toggling it off and on, and at most once every five seconds.
        /// </summary>
        [SerializeField]
        GameObject m_AddHonorEff;
        [SerializeField]
        GameObject m_HonorTitleLvUpEff;
        [SerializeField]
        GameObject m_HonorTitleLvUpEff2;
        [SerializeField]
        UITable m_HonorTipTable;
        [SerializeField]
        UILabel m_PveDesc;
        [SerializeField]
        UILabel m_PvpDesc;
        [SerializeField]
        GameObject m_HonorTipBg;
        /// <summary>
        /// Guide marker shown only at title 1 when the panel info reports fewer than one fight.
        /// </summary>
        [SerializeField]
        GameObject m_LvHonorTitleGuide;

        [SerializeField]
        UITable m_FriendIconTable;
        /// <summary>
        /// Slot i always displays player i of the model's friend list, so the order of this list
        /// follows that list.
        /// </summary>
        [SerializeField]
        List<TitansWar.PlayerStatusHeadIcon> m_FriendCampIcons = new List<TitansWar.PlayerStatusHeadIcon>();
        [SerializeField]
        UITable m_EnemyIconTable;
        /// <summary>
        /// Enemy slots are not fixed to players; each one is claimed by a pid the first time that
        /// pid's revive info arrives.
        /// </summary>
        [SerializeField]
        List<TitansWar.PlayerStatusHeadIcon> m_EnemyCampIcons = new List<TitansWar.PlayerStatusHeadIcon>();

        [SerializeField]
        GameObject m_CountDownObj;
        [SerializeField]
        UILabel m_WarCountDown;
        [SerializeField]
        UILabel m_LeftKillLbl;
        [SerializeField]
        UILabel m_RightKillLbl;
        /// <summary>
        /// Seconds left until the battle ends, loaded from dungeonBean.endTime and reduced by
        /// Time.deltaTime in Update.
        /// </summary>
        float m_EndCountDown;
        /// <summary>
        /// Last whole second written to the label, so the text and the timed notices change only
        /// when the rounded-up value changes.
        /// </summary>
        int m_EndCountDownInt;

        [SerializeField]
        UILabel m_MyKillCnt;
        [SerializeField]
        UILabel m_MyDeadCnt;

        [SerializeField]
        UIButton m_BelmezaBtn;
        [SerializeField]
        UIButton m_DefBtn;
        [SerializeField]
        UIButton m_GatherBtn;
        /// <summary>
        /// The three command masks go from 1 to 0 over two seconds; a button is usable only while
        /// its mask is at 0.
        /// </summary>
        [SerializeField]
        UISprite m_BelmezaCdMask;
        [SerializeField]
        UISprite m_DefCdMask;
        [SerializeField]
        UISprite m_GatherCdMask;

        [SerializeField]
        UIButton m_RtnBloodBtn;
        [SerializeField]
        UISprite m_RtnBloodCdMask;
        /// <summary>
        /// Holds the whole seconds left on the return-to-revive-point cooldown, and is blank when
        /// no cooldown runs.
        /// </summary>
        [SerializeField]
        UILabel m_RtnBloodCdNum;
        [SerializeField]
        UIButton m_ShowRankBtn;
        [SerializeField]
        GameObject m_RankTip;

        [SerializeField]
        GameObject m_BroadTipObj;
        [SerializeField]
        GameObject m_LeftHeadObj;
        [SerializeField]
        UISprite m_LeftHeadIcon;
        [SerializeField]
        UILabel m_LeftPlayerName;
        [SerializeField]
        GameObject m_RightHeadObj;
        [SerializeField]
        UISprite m_RightHeadIcon;
        [SerializeField]
        UILabel m_RightPlayerName;
        [SerializeField]
        UISprite m_LeftBg;
        [SerializeField]
        UISprite m_RightBg;
        [SerializeField]
        UISprite m_CenterBg;
        [SerializeField]
        UILabel m_CenterText;
        [SerializeField]
        UITexture m_LeftMstIcon;
        /// <summary>
        /// Rank rows; in each row, children 0 to 4 are the labels for rank, honor, name, kills and
        /// deaths, in that order.
        /// </summary>
        [SerializeField]
        List<GameObject> m_RankObjList = new List<GameObject>();
        /// <summary>
        /// One pending command tip. V_Type is the command code 1, 2 or 3, V_Camp is 1 for the own
        /// side and 2 otherwise, and V_DisappearTime is an absolute Time.time at which it expires.
        /// </summary>
        public class BelmezaDefGatherUnit
        {
            public int V_Type;
            public int V_Job;
            public int V_Camp;
            public float V_DisappearTime;
            public string V_Text;
        }

        /// <summary>
        /// Caches the components of one on-screen tip slot, so refreshing does not search the
        /// hierarchy each time.
        /// </summary>
        public class BelmezaDefGatherGobj
        {
            public GameObject V_Gobj;
            public UISprite V_LeftBg;
            public UISprite V_HeadIcon;
            public UISprite V_CenterIcon;
            public UILabel V_CenterText;
            public UISprite V_Center;
            public BelmezaDefGatherGobj(GameObject obj, UISprite a, UISprite b, UISprite c, UILabel d, UISprite e)
            {
                V_Gobj = obj;
                V_LeftBg = a;
                V_HeadIcon = b;
                V_CenterIcon = c;
                V_CenterText = d;
                V_Center = e;
            }
        }

        /// <summary>
        /// The number of objects here caps how many command tips can be on screen at once.
        /// </summary>
        [SerializeField]
        List<GameObject> m_BelmezaDefTipGameObjs;
        List<BelmezaDefGatherGobj> m_BelmezaDefTipObjs = new List<BelmezaDefGatherGobj>();

        [SerializeField]
        ReceiveAllEventScript m_ReceiveEventsObj;

        /// <summary>
        /// One-way flag: stays true until CheckCanLv sees nonzero experience or a title above the
        /// minimum, and only ResetData sets it back.
        /// </summary>
        bool m_HonorIsZero = true;
        Queue<ResBroadCastMessage> m_BroadTipQ = new Queue<ResBroadCastMessage>();
        /// <summary>
        /// Entries are appended with expiry = Time.time + 2, so expiry times rise along the list;
        /// RemoveTimeOut depends on that order.
        /// </summary>
        List<BelmezaDefGatherUnit> m_BelmezaDefGatherL = new List<BelmezaDefGatherUnit>();
        const float m_KeepBroadTipSec = 4f;
        const float m_KeepBelmezaDefTipSec = 2f;
        /// <summary>
        /// Set by each new broadcast and cleared by Update once the queue is empty and the last
        /// message has been shown for four seconds.
        /// </summary>
        bool m_OpenShowBroadTip = false;
        float m_LastShowBroadTipTime = 0f;

        bool m_OpenShowBelmezaDefTip = false;
        float m_LastShowBelmezaDefTipTime = 0f;

        Dictionary<int, float> m_BelmezaDefLastClickTime = new Dictionary<int, float>();
        Color32 blueCol = new Color32(0, 192, 255, 255);
        Color32 redCol = new Color32(255, 0, 0, 255);
        float m_LastShowAddHonorTime = 0f;

        //退出活动的CD
        bool m_BeginEndCountDown = false;
        //返回主城需要的cd
        int m_RtnBloodNeedCdSec = 0;
        /// <summary>
        /// Remaining cooldown in seconds; divided by m_RtnBloodNeedCdSec to give the mask fill.
        /// </summary>
        float m_RtnBloodCd = 0;
        int m_RtnBloodCdInt = 0;
        bool m_RtnBloodIsCd = false;

        /// <summary>
        /// Number of friend slots filled in the last HP refresh; the starting value -1 forces a
        /// table reposition on the first refresh.
        /// </summary>
        int lastCnt = -1;
        private MU.Entity.User m_User
        {
            get
            {
                return BattleMgr.GetInstance().V_UserModel;
            }
        }

        /// <summary>
        /// Counts countdown seconds that pass without screen input; UserProcessScreen sets it back
        /// to 0.
        /// </summary>
        int handUpTime = 0;

        /// <summary>
        /// Reads global config entry 114 on first use and falls back to 120. Because 0 marks the
        /// value as unread, a configured 0 is fetched again on every access.
        /// </summary>
        int m_ConfigHandUpSecs
        {
            get
            {
                if (configHandUpSecs == 0)
                {
                    CCrossworldGlobal global = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(114);
                    if (global != null)
                    {
                        configHandUpSecs = global.q_int_value;
                    }
                    else
                    {
                        configHandUpSecs = 120;
                    }
                }
                return configHandUpSecs;
            }
        }
        int configHandUpSecs = 0;

        /// <summary>
        /// True while the idle alert is open; Update then reports one second per tick instead of
        /// counting toward a new alert.
        /// </summary>
        bool isShowHangUpAlert = false;

        /// <summary>
        /// Binds model events and button handlers, then does an initial refresh. ResetData clears
        /// m_BelmezaDefTipObjs, so the tip slots are built after it runs. Otherwise the slots would be
        /// wiped and RefreshBelmezaDefGatherL would index an empty list.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            // Init is given the model before any BindModel call, so the bindings below attach to
            // this model.
            base.Init(MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model);

            base.BindModel(EM_TitansWarEventType.HonorInfoRefresh, HonorInfoChange);
            base.BindModel(EM_TitansWarEventType.ScoreRankRefresh, OnScoreRankInfoRefresh);
            base.BindModel(EM_TitansWarEventType.ReceiveReviveRefresh, OnReceiveReviveCd);

            base.BindModel(EM_TitansWarEventType.ReceiveKillBroadCInfo, ReceiveKillBroadCInfo);
            base.BindModel(EM_TitansWarEventType.ReceiveBelmezaDefInfo, ReceiveBelmezaDefGatherTip);

            base.BindModel(EM_TitansWarEventType.ReceiveFriendsHpInfo, OnFriendPlayerHpChange);

            base.BindModel(EM_TitansWarEventType.ReceiveReturnBloodCd, OnReceiveRtnBloodCd);
            // Registered on the global EventMgr rather than the model, so OnDestroy removes it
            // explicitly.
            EventMgr.GetInstance().AddEventHandler(EM_EventType.DungeonMessage.ToString(), RefreshCountDownTime);

            EventDelegate.Add(m_BelmezaBtn.onClick, OnBelmezaBtnClick);
            EventDelegate.Add(m_DefBtn.onClick, OnDefBtnClick);
            EventDelegate.Add(m_GatherBtn.onClick, OnGatherBtnClick);

            EventDelegate.Add(m_RtnBloodBtn.onClick, OnClickRtnBloodBtn);

            EventDelegate.Add(m_CanLvUp.GetComponent<UIButton>().onClick, OnLvHonorTitle);
            EventDelegate.Add(m_ShowRankBtn.onClick, OnShowRankTipClick);

            // onPress fires on both press and release, which makes the honor tip follow the
            // finger.
            UIEventListener.Get(m_HonorIconBtn.gameObject).onPress = OnShowHonorTipClick;

            // ResetData, called next, zeroes m_EndCountDown and clears m_BeginEndCountDown, so the
            // countdown starts only on a later DungeonMessage event; m_CountDownObj may already
            // have been shown here.
            RefreshCountDownTime();
            ResetData();

            RefreshHonorTip();
            CheckCanLv();

            OnScoreRankInfoRefresh();
            OnReceiveRtnBloodCd();
            for (int i = 0; i < m_BelmezaDefTipGameObjs.Count; i++)
            {
                var gobj = m_BelmezaDefTipGameObjs[i];

                // Each slot needs the children leftBg, leftBg/LeftHead, typeIcon, text and Center;
                // if one is missing, Find returns null and the GetComponent call throws.
                var left = gobj.transform.Find("leftBg").GetComponent<UISprite>();
                var head = gobj.transform.Find("leftBg/LeftHead").GetComponent<UISprite>();
                var typeIcon = gobj.transform.Find("typeIcon").GetComponent<UISprite>();
                var text = gobj.transform.Find("text").GetComponent<UILabel>();
                var center = gobj.transform.Find("Center").GetComponent<UISprite>();

                var one = new BelmezaDefGatherGobj(gobj, left, head, typeIcon, text, center);
                m_BelmezaDefTipObjs.Add(one);
            }

            // On entry, if a user view exists, the head UI switches to the Titans style, the kill
            // effect is preloaded, and auto-fight, movement and auto skills are stopped.
            if (BattleMgr.GetInstance().V_AllViewMgr != null && BattleMgr.GetInstance().V_AllViewMgr.V_UserView != null)
            {
                UserView view = BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
                view.F_ChangeHeadUIInTitans(true);
                view.F_PreloadTitansWarKillEff();
                BattleMgr.GetInstance().V_UserModel.V_AutoFightState = false;
                BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_StopMove();
                BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_BreakAutoUseSkill();
            }

            // Screen input handlers are attached last and only reset the idle counter.
            InitReceiveEventsProcess();
        }

        protected override void OnDestroy()
        {
            // Closes any idle alert still open, so it does not outlive the panel.
            Core.Panel.UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemOneAlert);
            ResetData();
            base.OnDestroy();

            MU.Manager.EventMgr.GetInstance().RemoveEventHandler(MU.Define.EM_EventType.DungeonMessage.ToString(), RefreshCountDownTime);
        }

        void InitReceiveEventsProcess()
        {
            // A click, press or drag on the full-screen receiver each count as activity.
            m_ReceiveEventsObj.onClick = UserProcessScreen;
            m_ReceiveEventsObj.onPress = UserProcessScreen;
            m_ReceiveEventsObj.onDrag = UserProcessScreen;
        }

        void UserProcessScreen()
        {
            handUpTime = 0;
        }
        void Update()
        {
            // Shows at most one broadcast every four seconds. Example: with the last show at 10s,
            // a message queued at 11s appears on the first frame after 14s; a message queued when
            // the last show was long ago appears on the next frame.
            if (m_OpenShowBroadTip && Time.time - m_LastShowBroadTipTime > m_KeepBroadTipSec)
            {
                if (m_BroadTipQ.Count > 0)
                {
                    ShowOneKillInfo();
                    m_LastShowBroadTipTime = Time.time;
                }
                else
                {
                    // The panel is hidden only after the last message has stayed up for four
                    // seconds and nothing more is queued.
                    m_OpenShowBroadTip = false;
                    m_BroadTipObj.SetActive(false);
                }
            }

            if (m_BelmezaDefGatherL.Count > 0)
            {
                // The slots are redrawn only when at least one tip has expired, not on every
                // frame.
                if (RemoveTimeOut())
                {
                    RefreshBelmezaDefGatherL();
                }
            }

            // Without an active countdown the label is held at the zero time string; comparing
            // first avoids setting the text every frame.
            if (!m_BeginEndCountDown)
            {
                string str = Util.F_Time2TimeString(0);
                if (m_WarCountDown.text != str)
                {
                    m_WarCountDown.text = str;
                }
            }

            if (m_BeginEndCountDown && m_EndCountDown > 0)
            {
                m_EndCountDown -= Time.deltaTime;
                // Rounding up means the label changes to 180 as soon as the remaining time falls
                // to 180 or below, for example at 179.97. Each second is therefore entered once,
                // so each of the 180, 60 and 30 notices fires once.
                int s = Mathf.CeilToInt(m_EndCountDown);
                if (s != m_EndCountDownInt)
                {
                    m_EndCountDownInt = s;
                    m_WarCountDown.text = Util.F_Time2TimeString(m_EndCountDownInt);

                    if (s == 180)
                    {
                        Core.Panel.UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemNoticeTips, Localization.Get("design_titans_desc21"));
                    }
                    else if (s == 60)
                    {
                        Core.Panel.UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemNoticeTips, Localization.Get("design_titans_desc22"));
                    }
                    else if (s == 30)
                    {
                        Core.Panel.UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemNoticeTips, Localization.Get("design_titans_desc23"));
                    }
                  
                    // Idle time is counted once per displayed countdown second, and only until the
                    // crystal boom phase starts.
                    if(! MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.V_CrystalStartBoom )
                    {
                            ++handUpTime;

                            // While the idle alert is open, one second is reported to the server
                            // on each countdown tick.
                            if (isShowHangUpAlert && Core.Panel.UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemOneAlert) != null)
                            {
                                MU.Scence.Battle.TitansWarMgr.GetInstance().V_NetLogic.F_ReqMobaSaveTimeMsg(1);
                            }
                            else
                            {
                                // Example with the default 120: after 120 ticks without input the
                                // alert opens, 120 is sent to the server, and the counter
                                // restarts. Closing the alert clears the flag and the counter
                                // again.
                                if (handUpTime >= m_ConfigHandUpSecs)
                                {
                                    Core.Panel.UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemOneAlert, null, (view) =>
                                    {
                                        isShowHangUpAlert = true;
                                        string str_AltertInfo = Localization.Get("design_titans_desc33");
                                        SystemOneAlert alert = (SystemOneAlert)view;
                                        alert.F_Refresh(str_AltertInfo, string.Empty);
                                    }, (alertType, objs) =>
                                    {
                                        isShowHangUpAlert = false;
                                            handUpTime = 0;
                                    });

                                    MU.Scence.Battle.TitansWarMgr.GetInstance().V_NetLogic.F_ReqMobaSaveTimeMsg(handUpTime);
                                    handUpTime = 0;
                                }
                            }
                    }
                    
                }
            }

            //攻防集结的冷却
            if (m_BelmezaCdMask.fillAmount > 0f)
            {
                //默认2sCD,匹配数值表
                m_BelmezaCdMask.fillAmount -= Time.deltaTime / 2;
                // The clamp stops the fill going negative on the frame the cooldown ends.
                if (m_BelmezaCdMask.fillAmount < 0f)
                {
                    m_BelmezaCdMask.fillAmount = 0f;
                }
            }
            if (m_DefCdMask.fillAmount > 0f)
            {
                //默认2sCD,匹配数值表
                m_DefCdMask.fillAmount -= Time.deltaTime / 2;
                if (m_DefCdMask.fillAmount < 0f)
                {
                    m_DefCdMask.fillAmount = 0f;
                }
            }
            if (m_GatherCdMask.fillAmount > 0f)
            {
                //默认2sCD,匹配数值表
                m_GatherCdMask.fillAmount -= Time.deltaTime / 2;
                if (m_GatherCdMask.fillAmount < 0f)
                {
                    m_GatherCdMask.fillAmount = 0f;
                }
            }
            //返回复活点的冷却
            if (m_RtnBloodIsCd && m_RtnBloodCd > 0f && m_RtnBloodNeedCdSec > 0)
            {
                m_RtnBloodCd -= Time.deltaTime;
                int s = Mathf.CeilToInt(m_RtnBloodCd);
                if (s != m_RtnBloodCdInt)
                {
                    m_RtnBloodCdInt = s;
                    m_RtnBloodCdNum.text = s <= 0 ? string.Empty : s.ToString();
                }
                m_RtnBloodCdMask.fillAmount = m_RtnBloodCd / m_RtnBloodNeedCdSec;
            }
        }

        /// <summary>
        /// Returns all per-session state to its defaults; it runs in Awake and again in OnDestroy.
        /// </summary>
        void ResetData()
        {
            m_RtnBloodIsCd = false;
            m_RtnBloodCd = 0;
            m_RtnBloodNeedCdSec = 0;

            m_HonorTitleLvUpEff.SetActive(false);
            m_HonorTipObj.SetActive(false);

            m_RankTip.SetActive(false);
            m_BroadTipObj.SetActive(false);
            m_BeginEndCountDown = false;

            // Only the cached slot wrappers are dropped here; the slot GameObjects stay and are
            // just hidden.
            m_BelmezaDefTipObjs.Clear();
            for (int i = 0; i < m_BelmezaDefTipGameObjs.Count; i++)
            {
                m_BelmezaDefTipGameObjs[i].SetActive(false);
            }

            m_HonorIsZero = true;
            m_EndCountDown = 0;
            m_OpenShowBroadTip = false;
            m_OpenShowBelmezaDefTip = false;
            m_LastShowBroadTipTime = 0;
            m_LastShowBelmezaDefTipTime = 0;
            m_BroadTipQ.Clear();

            m_BelmezaDefLastClickTime.Clear();
            // Reset to a fixed entry for each of the three command codes.
            m_BelmezaDefLastClickTime.Add(1, 0);
            m_BelmezaDefLastClickTime.Add(2, 0);
            m_BelmezaDefLastClickTime.Add(3, 0);
            InitPlayersHeadIcon();
            m_BelmezaCdMask.fillAmount = 0f;
            m_DefCdMask.fillAmount = 0f;
            m_GatherCdMask.fillAmount = 0f;
            m_LastShowAddHonorTime = 0f;
            handUpTime = 0;
        }

        void HonorInfoChange(params object[] param)
        {
            // The event must pass two boxed ints, the added honor and then the level value; any
            // other type makes the cast throw.
            int addHonor = (int)param[0];
            int lv = (int)param[1];
            if (addHonor > 0)
            {
                if (Time.time - m_LastShowAddHonorTime > 5f)
                {
                    m_LastShowAddHonorTime = Time.time;
                    m_AddHonorEff.SetActive(false);
                    m_AddHonorEff.SetActive(true);
                }
                // The tip and the level check are delayed by a timer. The `this` test uses Unity's
                // destroyed-object check, so the callback does nothing if the panel is gone by
                // then.
                Core.Timer.TimerHeap.AddTimer(1000, 0, () =>
                {
                    if (this && base.gameObject != null)
                    {
                        Core.Panel.UIManager.GetInstance().F_ShowTips(EM_TipsType.TitansAddHonorTips, string.Format(Localization.Get("design_titans_desc6"), addHonor));
                        CheckCanLv();
                    }
                });
            }
            if (lv > 0)
            {
                // Values above 1 also replay both level-up effects; a value of 1 only rechecks the
                // level-up state.
                if (lv > 1)
                {
                    m_HonorTitleLvUpEff.SetActive(false);
                    m_HonorTitleLvUpEff.SetActive(true);
                    m_HonorTitleLvUpEff2.SetActive(false);
                    m_HonorTitleLvUpEff2.SetActive(true);
                }
                CheckCanLv();
            }
            // The tip is rebuilt only when something changed, so an event with two zeros leaves
            // the display as it is.
            if (addHonor > 0 || lv > 0)
            {
                RefreshHonorTip();
            }
        }

        //检查是否可以升级霸业称号
        void CheckCanLv()
        {
            // The guide is hidden first and shown again only if the checks below still hold, so it
            // never outlasts its conditions.
            if (m_LvHonorTitleGuide.activeSelf)
            {
                m_LvHonorTitleGuide.SetActive(false);
            }
            HonourDto honourInfo = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.V_MyHonourInfo;
            // With no honor info yet, title 1 with 0 experience is assumed, the same default that
            // RefreshHonorTip uses.
            int id = honourInfo != null ? honourInfo.id : 1;
            int exp = honourInfo != null ? honourInfo.exp : 0;
            int needExp = DBMgr.GetInstance().V_TitansWarDB.F_GetTitleLvUpNeedExp(id);
            if (exp >= needExp)
            {
                m_CanLvUp.SetActive(true);
                CTitansStrength nextStr = DBMgr.GetInstance().V_TitansWarDB.F_GetStrength(id + 1);
                if (nextStr == null)
                {
                    Debug.LogError("这个逻辑不可能跑得到, Title:" + id);
                }
                else
                {
                    // The next title's name goes into the localized template, and literal
                    // backslash-n sequences in its tips become real line breaks.
                    m_LvUpText.text = string.Format(Localization.Get("design_titans_desc5"), nextStr.q_name) + nextStr.q_tips.Replace("\\n", "\n");

                    if (id == 1 && MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo != null
                        && MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo.fightCount < 1)
                    {
                        m_LvHonorTitleGuide.SetActive(true);
                    }
                }
            }
            else
            {
                if (m_CanLvUp.activeSelf)
                {
                    m_CanLvUp.SetActive(false);
                }
            }
            if (m_HonorIsZero)
            {
                // The icons turn white once the player has any experience or holds a title above
                // the minimum; after that the check is skipped.
                if (exp > 0 || !DBMgr.GetInstance().V_TitansWarDB.F_GetIsMiniHonorTitle(id))
                {
                    m_HonorIsZero = false;
                    m_HonorIcon.color = Color.white;
                    m_TipHonorIcon.color = Color.white;
                }
            }
        }

        void OnShowHonorTipClick(GameObject obj, bool isPress)
        {
            
            m_HonorTipObj.SetActive(isPress);
        }

        void RefreshHonorTip()
        {
            HonourDto honourInfo = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.V_MyHonourInfo;
            int id = honourInfo != null ? honourInfo.id : 1;
            int exp = honourInfo != null ? honourInfo.exp : 0;

            // When the title is not the maximum, the value line shows current experience against
            // q_point of the current title.
            bool isinit = id == 1 && exp == 0;
            CTitansStrength strengthData = DBMgr.GetInstance().V_TitansWarDB.F_GetStrength(id);
            bool isMax = DBMgr.GetInstance().V_TitansWarDB.F_GetIsMaxHonorTitle(id);
            m_HonorIconText.text = id.ToString();
            m_TipHonorIconText.text = id.ToString();
            m_HonorIcon.color = Color.white;
            m_TipHonorIcon.color = Color.white;

            m_HonorTipTitle.text = strengthData.q_name;
            m_HonorTipValue.text = isMax ? Localization.Get("design_titans_desc29") : string.Format(Localization.Get("design_titans_desc19"), exp, strengthData.q_point);
            string str = strengthData.q_desc.Replace("\\n", "\n");
            // q_desc must hold exactly one '#': the text before it fills the PvE section and the
            // text after it fills the PvP section. For example "a#b" fills both, while "#b" hides
            // the PvE section. Any other count leaves both sections unchanged.
            var texts = str.Split('#');
            if (texts.Length == 2)
            {
                var pveStr = texts[0];
                var pvpStr = texts[1];
                if (!string.IsNullOrEmpty(pveStr))
                {
                    m_PveDesc.text = pveStr;
                    m_PveDesc.transform.parent.gameObject.SetActive(true);
                }
                else
                {
                    m_PveDesc.transform.parent.gameObject.SetActive(false);
                }
                if (!string.IsNullOrEmpty(pvpStr))
                {
                    m_PvpDesc.text = pvpStr;
                    m_PvpDesc.transform.parent.gameObject.SetActive(true);
                }
                else
                {
                    m_PvpDesc.transform.parent.gameObject.SetActive(false);
                }
            }
            // The table is repositioned after section visibility changes, and the background is
            // toggled so it rebuilds to the new layout.
            m_HonorTipTable.Reposition();
            m_HonorTipBg.SetActive(false);
            m_HonorTipBg.SetActive(true);
        }

        void OnLvHonorTitle()
        {
            // Only sends the request; nothing is changed locally here.
            MU.Scence.Battle.TitansWarMgr.GetInstance().V_NetLogic.F_ReqUpLvHonourMessage();
        }

        //刷新好友阵营血量
        void OnFriendPlayerHpChange(params object[] param)
        {
            // Each friend slot is matched to its player by pid through a linear search of the HP
            // list. A player missing from that list gets its slot reset.
            List<MoBaHpChange> hp = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.V_FriendsHpInfo.hpChangs;

            List<PlayerSimpleInfo> info = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.V_FriendCampPlayersInfo;
            int i = 0;
            bool refresh = false;
            for (; i < m_FriendCampIcons.Count && i < info.Count; i++)
            {
                bool isFind = false;
                long pid = info[i].pid;
                MoBaHpChange hpInfo = null;
                for (int j = 0; j < hp.Count; j++)
                {
                    if (hp[j].pid == pid)
                    {
                        hpInfo = hp[j];
                        isFind = true;
                        break;
                    }
                }

                if (isFind && hpInfo != null)
                {
                    long healthy = hpInfo.hp;
                    long total = hpInfo.maxHp;
                    int job = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.F_GetPlayerJob(pid);
                    // The HP fraction is hp / maxHp as a float, so a maxHp of 0 gives NaN or
                    // infinity rather than an exception.
                    m_FriendCampIcons[i].F_RefreshFriendHp(pid, job, healthy / (float)total);
                }
                else
                {
                    m_FriendCampIcons[i].F_ResetData();
                }
            }
            // The table is repositioned only when the number of paired slots changes. Example: 5
            // slots and 3 players gives i = 3, slots 3 and 4 are reset, and a reposition happens
            // only if the last count was not 3.
            if (i != lastCnt)
            {
                lastCnt = i;
                refresh = true;
            }
            for (int j = i; j < m_FriendCampIcons.Count; j++)
            {
                m_FriendCampIcons[j].F_ResetData();
            }
            if (refresh && m_FriendIconTable != null)
            {
                m_FriendIconTable.Reposition();
            }
        }

        //刷新复活CD
        void OnReceiveReviveCd(params object[] param)
        {
            // The event passes a bool, which picks friend or enemy, and then a boxed long player
            // id.
            bool isFriendRefresh = (bool)param[0];
            long playerId = (long)param[1];
            if (isFriendRefresh)
            {
                RefreshFriendHeadIcon(playerId);
            }
            else
            {
                RefreshEnemyHeadIcon(playerId);
            }
        }

        void InitPlayersHeadIcon()
        {
            for (int i = 0; i < m_FriendCampIcons.Count; i++)
            {
                m_FriendCampIcons[i].F_ResetData();
            }
            for (int i = 0; i < m_EnemyCampIcons.Count; i++)
            {
                m_EnemyCampIcons[i].F_ResetData();
            }
        }

        void RefreshFriendHeadIcon(long pid)
        {
            // A pid of 0 means no player and is ignored.
            if (pid == 0)
            {
                return;
            }
            for (int i = 0; i < m_FriendCampIcons.Count; i++)
            {
                if (pid == m_FriendCampIcons[i].V_Pid && m_FriendCampIcons[i].gameObject.activeSelf)
                {
                    int cdSecs = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.F_GetPlayerReviveCd(pid);
                    // A revive time of one second or less stops the loop without updating, so the
                    // icon keeps its current state.
                    if (cdSecs <= 1)
                    {
                        break;
                    }
                    m_FriendCampIcons[i].F_RefreshFriendDeadIcon(cdSecs);
                }
            }
        }

        void RefreshEnemyHeadIcon(long pid)
        {
            if (pid == 0)
            {
                return;
            }
            // Job and revive time are looked up once, before any slot is chosen.
            int job = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.F_GetPlayerJob(pid);
            int cdSecs = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.F_GetPlayerReviveCd(pid);
            // A slot already holding this pid is reused first; otherwise the first inactive slot
            // is taken. If every slot is active and none matches, the update is dropped.
            for (int i = 0; i < m_EnemyCampIcons.Count; i++)
            {
                if (m_EnemyCampIcons[i].V_Pid == pid)
                {
                    m_EnemyCampIcons[i].F_RefreshEnemyIcon(pid, job, cdSecs, m_EnemyIconTable);
                    return;
                }
            }
            for (int i = 0; i < m_EnemyCampIcons.Count; i++)
            {
                if (!m_EnemyCampIcons[i].gameObject.activeSelf)
                {
                    m_EnemyCampIcons[i].F_RefreshEnemyIcon(pid, job, cdSecs, m_EnemyIconTable);
                    return;
                }
            }
        }

        void RefreshCountDownTime(params object[] param)
        {
            // endTime is treated as seconds remaining, since Update counts it down with deltaTime.
            // Without a dungeon message the current value is kept.
            if (m_User.V_ResDungeonMessage != null)
            {
                m_EndCountDown = m_User.V_ResDungeonMessage.dungeonBean.endTime;
            }
            if (m_EndCountDown <= 0)
            {
                m_BeginEndCountDown = false;
            }
            else
            {
                // The countdown object is only ever shown here, never hidden.
                if (!m_CountDownObj.activeSelf)
                {
                    m_CountDownObj.SetActive(true);
                }
                m_BeginEndCountDown = true;
            }
        }

        void RefreshKillDeadCount(int lefKill, int rightKill)
        {
            m_LeftKillLbl.text = lefKill.ToString();
            m_RightKillLbl.text = rightKill.ToString();
        }

        /// <summary>
        /// Each command button checks only its own mask but fills all three, so any command starts
        /// a shared two-second lockout. The button sends command code 1, 2 or 3 with the user id.
        /// </summary>
        void OnBelmezaBtnClick()
        {
            if (m_User == null)
            {
                return;
            }
            if (m_BelmezaCdMask.fillAmount > 0f)
            {
                return;
            }
            m_BelmezaCdMask.fillAmount = 1f;
            m_DefCdMask.fillAmount = 1f;
            m_GatherCdMask.fillAmount = 1f;

            MU.Scence.Battle.TitansWarMgr.GetInstance().V_NetLogic.F_ReqBelmezaDefCommand(m_User.V_ID, 1, string.Empty);
        }
        void OnDefBtnClick()
        {
            if (m_User == null)
            {
                return;
            }
            if (m_DefCdMask.fillAmount > 0f)
            {
                return;
            }
            m_BelmezaCdMask.fillAmount = 1f;
            m_DefCdMask.fillAmount = 1f;
            m_GatherCdMask.fillAmount = 1f;
            MU.Scence.Battle.TitansWarMgr.GetInstance().V_NetLogic.F_ReqBelmezaDefCommand(m_User.V_ID, 2, string.Empty);
        }
        void OnGatherBtnClick()
        {
            if (m_User == null)
            {
                return;
            }
            if (m_GatherCdMask.fillAmount > 0f)
            {
                return;
            }
            m_BelmezaCdMask.fillAmount = 1f;
            m_DefCdMask.fillAmount = 1f;
            m_GatherCdMask.fillAmount = 1f;
            MU.Scence.Battle.TitansWarMgr.GetInstance().V_NetLogic.F_ReqBelmezaDefCommand(m_User.V_ID, 3, string.Empty);
        }
        //============返回复活点的代码==================
        void OnReceiveRtnBloodCd(params object[] param)
        {
            // Every event restarts the cooldown from the model's full remaining seconds; 0 or less
            // clears the timer, mask and label at once.
            int needSecs = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.F_NeedCdSecs();
            if (needSecs > 0)
            {
                m_RtnBloodNeedCdSec = needSecs;
                m_RtnBloodCd = needSecs;
                m_RtnBloodIsCd = true;
            }
            else
            {
                m_RtnBloodIsCd = false;
                m_RtnBloodNeedCdSec = 0;
                m_RtnBloodCd = 0;
                m_RtnBloodCdMask.fillAmount = 0f;
                m_RtnBloodCdNum.text = string.Empty;
            }
        }
        //客户端发送
        void OnClickRtnBloodBtn()
        {
            if (m_User == null)
            {
                return;
            }
            // Whether the button is allowed depends on the model's remaining seconds, not on the
            // local display timer.
            int needSecs = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.F_NeedCdSecs();
            if (needSecs > 0)
            {
                Core.Panel.UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, Localization.Get("design_titans_desc30"));
                return;
            }
            MU.Scence.Battle.TitansWarMgr.GetInstance().V_NetLogic.F_ReqRtnBlood();
        }
        //==============================================
        //排名
        void OnShowRankTipClick()
        {
            // activeSelf reports the object's own flag, so right after SetActive(true) it is true
            // and the rows are always filled here.
            m_RankTip.SetActive(true);
            if (m_RankTip.activeSelf)
            {
                OnScoreRankInfoRefresh();
            }
        }
        public void F_CloseRankTip()
        {
            m_RankTip.SetActive(false);
        }
        //排名数据，分数。战队
        void OnScoreRankInfoRefresh(params object[] param)
        {
            // With no rank data, the rows are hidden and every count shows 0.
            ResScoreRankMessage info = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.V_KillScoreRankInfo;
            if (info == null)
            {
                for (int i = 0; i < m_RankObjList.Count; i++)
                {
                    var obj = m_RankObjList[i];
                    if (obj.activeSelf)
                    {
                        m_RankObjList[i].SetActive(false);
                    }
                }
                RefreshKillDeadCount(0, 0);
                m_MyKillCnt.text = "0";
                m_MyDeadCnt.text = "0";
                return;
            }
            int leftKill = 0;
            int rightKill = 0;
            string scoreInfo = info.scoreInfo;
            // scoreInfo is read as "x_N|y_M", taking the number after the first '_' on each side.
            // For example "a_12|b_7" gives 12 and 7. Anything other than two '|' parts leaves both
            // at 0, and a part without a numeric second field makes the parse throw.
            var strSr = scoreInfo.Split('|');
            if (strSr.Length == 2)
            {
                var tSr = strSr[0].Split('_');
                var cSr = strSr[1].Split('_');
                leftKill = int.Parse(tSr[1]);
                rightKill = int.Parse(cSr[1]);
            }

            Color blueColor = new Color(0.117f, 1, 0f);
            Color whiteColor = new Color(1, 1, 1);
            Color redColor = new Color(1, 0, 0);

            int myCamp = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.V_MyCamp;
            List<KillScoreRank> killScoreList = info.scoreRanks;


            for (int i = 0; i < killScoreList.Count; i++)
            {
                var one = killScoreList[i];
                // The player's own entry is found by comparing names with the local user, not by
                // id.
                bool isMy = one.playerName == m_User.V_Name;
                if (isMy)
                {
                    m_MyKillCnt.text = one.kill.ToString();
                    m_MyDeadCnt.text = one.dead.ToString();
                }
            }
            //优化代码、打开面板才配置
            if (m_RankTip.activeSelf)
            {
                int i = 0;
                // Rows are filled up to the shorter of the rank list and the row list, and any
                // rows after the last one filled are hidden.
                for (i = 0; i < killScoreList.Count && i < m_RankObjList.Count; i++)
                {
                    KillScoreRank one = killScoreList[i];
                    bool isMy = one.playerName == m_User.V_Name;
                    bool isMyCamp = myCamp == one.camp;
                    if (isMy)
                    {
                        m_MyKillCnt.text = one.kill.ToString();
                        m_MyDeadCnt.text = one.dead.ToString();
                    }
                    var obj = m_RankObjList[i];
                    if (!obj.activeSelf)
                    {
                        obj.SetActive(true);
                    }

                    UILabel lbl = obj.transform.GetChild(0).GetComponent<UILabel>(); ;
                    lbl.text = one.rank.ToString();
                    lbl.color = isMy ? blueColor : Color.white;

                    lbl = obj.transform.GetChild(1).GetComponent<UILabel>(); ;
                    lbl.text = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.F_GetHonorByName(one.playerName).ToString();
                    lbl = obj.transform.GetChild(2).GetComponent<UILabel>(); ;
                    lbl.text = one.playerName;
                    // Names use one color for the local player, white for allies and red for the
                    // other camp.
                    lbl.color = isMy ? blueColor : isMyCamp ? whiteColor : redColor;
                    lbl = obj.transform.GetChild(3).GetComponent<UILabel>(); ;
                    lbl.text = one.kill.ToString();
                    lbl.color = isMy ? blueColor : Color.white;
                    lbl = obj.transform.GetChild(4).GetComponent<UILabel>(); ;
                    lbl.text = one.dead.ToString();
                    lbl.color = isMy ? blueColor : Color.white;


                }
                for (int j = i; j < m_RankObjList.Count; j++)
                {
                    var obj = m_RankObjList[j];
                    if (obj.activeSelf)
                    {
                        m_RankObjList[j].SetActive(false);
                    }
                }
            }

            RefreshKillDeadCount(leftKill, rightKill);
        }

        //======广播面板控制=========
        public void F_ClearBroadTipQ()
        {
            m_BroadTipQ.Clear();
        }

        void ReceiveKillBroadCInfo(params object[] param)
        {
            ResBroadCastMessage info = (ResBroadCastMessage)param[0];
            // Only queues the message; Update decides when it is shown.
            m_BroadTipQ.Enqueue(info);
            m_OpenShowBroadTip = true;
        }
        string GetMonsterIconByType(int type)
        {
            return string.Empty;
        }

        /// <summary>
        /// A negative job or camp means the killer is not a player. In that case a monster with a
        /// head icon is shown for a positive typeId, and otherwise the left side stays hidden.
        /// </summary>
        void ShowLeftKiller(int job, int camp, int typeId, string name = "")
        {
            if (job < 0 || camp < 0)
            {
                m_LeftHeadObj.SetActive(false);
                if (typeId > 0)
                {
                    var monster = MU.Manager.DBMgr.GetInstance().V_MapConfigDB.F_GetMonsterById(typeId);
                    if (monster != null)
                    {
                        string monsterIcon = monster.q_head_resid;

                        if (!string.IsNullOrEmpty(monsterIcon))
                        {
                            //部分怪物特殊判断
                            int nMyCamp = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.V_MyCamp;
                            int nOwnCamp = monster.q_camp;
                            // For monsters the camp is worked out again: 1 if the monster belongs
                            // to the player's camp, otherwise 0, which selects the enemy
                            // background.
                            if (nMyCamp == nOwnCamp)
                            {
                                camp = 1;    //友方怪物
                            }
                            else
                            {
                                camp = 0;
                            }
                            m_LeftBg.spriteName = (camp == 1) ? "zhushenzhizhan_0015" : "zhushenzhizhan_0016";
                            m_LeftHeadIcon.spriteName = "null";
                            m_LeftPlayerName.text = string.Empty;
                            m_LeftMstIcon.gameObject.SetActive(true);
                            TextureAtlas.GetInstance().F_SetTexture(m_LeftMstIcon, EM_ResPathStyle.MonsterHeadIcon, monsterIcon, null);
                            m_LeftHeadObj.SetActive(true);
                        }
                    }
                }

                return;
            }
            string icon = "head_" + job;
            m_LeftHeadIcon.spriteName = icon;
            m_LeftBg.spriteName = (camp == 1) ? "zhushenzhizhan_0015" : "zhushenzhizhan_0016";
            m_LeftPlayerName.text = name;
            // Player killers use camp 1 for allies and any other value for enemies, matching the 1
            // and 2 set in ShowOneKillInfo.
            m_LeftPlayerName.color = (camp == 1) ? blueCol : redCol;
            m_LeftMstIcon.gameObject.SetActive(false);
            // Toggling off and on restarts whatever plays when the object is enabled.
            m_LeftHeadObj.SetActive(false);
            m_LeftHeadObj.SetActive(true);
        }

        void ShowRightTarget(int job, int camp, string name = "")
        {
            // Follows the same convention as the killer side: a negative job or camp hides the
            // target.
            if (job < 0 || camp < 0)
            {
                m_RightHeadObj.SetActive(false);
                return;
            }
            string icon = "head_" + job;
            m_RightHeadIcon.spriteName = icon;
            m_RightBg.spriteName = (camp == 1) ? "zhushenzhizhan_0015" : "zhushenzhizhan_0016";
            m_RightPlayerName.text = name;
            m_RightPlayerName.color = (camp == 1) ? blueCol : redCol;
            m_RightHeadObj.SetActive(false);
            m_RightHeadObj.SetActive(true);

        }

        void ShowCenterTextAndAudio(int broadId, int typeId)
        {
            CTitansBroadcast broadcastData = DBMgr.GetInstance().V_TitansWarDB.F_GetBroadcast(broadId);
            if (broadcastData != null)
            {
                string desc = broadcastData.q_desc;
                if (typeId > 0)
                {
                    var monsterData = MU.Manager.DBMgr.GetInstance().V_MapConfigDB.F_GetMonsterById(typeId);
                    if (monsterData != null)
                    {
                        string monsterName = monsterData.q_name;
                        // The monster name is inserted only when the text has a '{', so texts
                        // without placeholders are left as they are.
                        if (desc.IndexOf('{') != -1)
                        {
                            desc = string.Format(desc, monsterName);
                        }
                    }
                }
                m_CenterText.text = desc;
                m_CenterBg.spriteName = broadcastData.q_kill_broadcast;
                m_CenterBg.gameObject.SetActive(false);
                m_CenterBg.gameObject.SetActive(true);

                if (string.IsNullOrEmpty(broadcastData.q_kill_music))
                {
                    return;
                }
                int soundIndex = 0;
                // q_kill_music must parse as an integer sound index; a value that does not parse
                // plays nothing.
                if (int.TryParse(broadcastData.q_kill_music, out soundIndex))
                {
                    SoundManager.GetInstance().F_PlaySound(SoundType.EventSound, soundIndex);
                }
            }
        }

        void ShowBelmezaDefTipObj()
        {

        }

        //=============================
        void ShowOneKillInfo()
        {
            // The caller must ensure the queue is not empty, since Dequeue throws on an empty
            // queue; Update checks Count first.
            m_BroadTipObj.SetActive(false);
            m_BroadTipObj.SetActive(true);
            ResBroadCastMessage info = m_BroadTipQ.Dequeue();
            // Defaults of job -1 and camp 1 send the killer side to the monster path when killId
            // is not positive.
            int jobLeft = (-1);
            int jobRight = (-1);
            int leftCamp = 1;
            int rightCamp = 1;
            string leftName = string.Empty;
            string rightName = string.Empty;
            int nMyCamp = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.V_MyCamp;
            // The local player is checked first and keeps camp 1; other positive ids get 1 when
            // they share the player's camp and 2 otherwise.
            if (info.killId == m_User.V_ID)
            {
                jobLeft = m_User.V_Job;
                leftName = m_User.V_Name;
            }
            else if (info.killId > 0)
            {
                jobLeft = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.F_GetPlayerJob(info.killId);
                leftCamp = (nMyCamp == MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.F_GetPlayerCamp(info.killId)) ? 1 : 2;
                leftName = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.F_GetPlayerName(info.killId, leftCamp);
            }

            if (info.deadId == m_User.V_ID)
            {
                jobRight = m_User.V_Job;
                rightName = m_User.V_Name;
            }
            else if (info.deadId > 0)
            {
                jobRight = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.F_GetPlayerJob(info.deadId);
                rightCamp = (nMyCamp == MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.F_GetPlayerCamp(info.deadId)) ? 1 : 2;
                rightName = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.F_GetPlayerName(info.deadId, rightCamp);
            }

            ShowCenterTextAndAudio(info.broadCastId, info.typeId);
            ShowLeftKiller(jobLeft, leftCamp, info.typeId, leftName);
            ShowRightTarget(jobRight, rightCamp, rightName);
            // The fade is reset and replayed for each message so each one gets a full fade.
            TweenAlpha alpha = m_BroadTipObj.GetComponent<TweenAlpha>();
            if (alpha != null)
            {
                alpha.ResetToBeginning();
                alpha.PlayForward();
            }
        }
        //================================
        bool RemoveTimeOut()
        {
            // Counts expired entries from the front and stops at the first live one, which works
            // because expiry times rise along the list. Example: expiries 5, 6 and 9 at Time.time
            // 7 remove two entries and return true.
            int pos = 0;
            for (int i = 0; i < m_BelmezaDefGatherL.Count; i++)
            {
                var one = m_BelmezaDefGatherL[i];
                if (one.V_DisappearTime <= Time.time)
                {
                    ++pos;
                }
                else
                {
                    break;
                }
            }
            if (pos != 0)
            {
                m_BelmezaDefGatherL.RemoveRange(0, pos);
                return true;
            }
            return false;
        }

        void ReceiveBelmezaDefGatherTip(params object[] param)
        {
            // The event passes a boxed long player id and then a boxed int command code.
            long playerId = (long)param[0];
            int btn = (int)param[1];

            int job = 100;
            int nCamp = 1;
            // The local player keeps camp 1; any other player becomes 1 or 2 by comparing with the
            // own camp.
            if (playerId == m_User.V_ID)
            {
                job = m_User.V_Job;
            }
            else
            {
                job = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.F_GetPlayerJob(playerId);
                nCamp = MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.F_GetPlayerCamp(playerId);
                nCamp = (nCamp == MU.Scence.Battle.TitansWarMgr.GetInstance().V_Model.V_MyCamp) ? 1 : 2;
            }

            BelmezaDefGatherUnit one = new BelmezaDefGatherUnit();
            one.V_Camp = nCamp;
            one.V_Job = job;
            one.V_Type = btn;
            one.V_DisappearTime = m_KeepBelmezaDefTipSec + Time.time;
            // Command codes 1 and 2 map to broadcast entries 35 and 36, and any other code maps to
            // 37.
            int tp = btn == 1 ? 35 : btn == 2 ? 36 : 37;
            CTitansBroadcast broadCastData = DBMgr.GetInstance().V_TitansWarDB.F_GetBroadcast(tp);

            if (broadCastData != null)
            {
                one.V_Text = broadCastData.q_desc;
                if (!string.IsNullOrEmpty(broadCastData.q_kill_music))
                {
                    int soundIndex = 0;
                    if (int.TryParse(broadCastData.q_kill_music, out soundIndex))
                    {
                        SoundManager.GetInstance().F_PlaySound(SoundType.EventSound, soundIndex);
                    }
                }
            }
            else
            {
                one.V_Text = string.Empty;
            }
            m_BelmezaDefGatherL.Add(one);
            // Expired entries are removed before the cap is applied, so live tips are not dropped
            // in favour of dead ones.
            RemoveTimeOut();
            // Oldest entries are dropped first to fit the slots. Example: with 3 slots and 4 live
            // entries, the first entry is removed.
            int exceedCnt = m_BelmezaDefGatherL.Count - m_BelmezaDefTipObjs.Count;
            if (exceedCnt > 0)
            {
                m_BelmezaDefGatherL.RemoveRange(0, exceedCnt);
            }
            RefreshBelmezaDefGatherL();
        }

        /// <summary>
        /// Draws list entry i into slot i. It relies on the list never being longer than
        /// m_BelmezaDefTipObjs, which ReceiveBelmezaDefGatherTip enforces. Slots past the end of the list
        /// are hidden.
        /// </summary>
        void RefreshBelmezaDefGatherL()
        {
            int i = 0;
            for (; i < m_BelmezaDefGatherL.Count; i++)
            {
                var one = m_BelmezaDefGatherL[i];
                var tMark = m_BelmezaDefTipObjs[i];


                // Camp 1 gets the ally background and any other value the enemy one.
                tMark.V_LeftBg.spriteName = (one.V_Camp == 1) ? "zhushenzhizhan_0015" : "zhushenzhizhan_0016";
                tMark.V_HeadIcon.spriteName = "head_" + one.V_Job;
                tMark.V_CenterIcon.spriteName = (one.V_Type == 1) ? "zhushenzhizhan_0026" : (one.V_Type == 2) ? "zhushenzhizhan_0027" : "zhushenzhizhan_0028";
                tMark.V_CenterText.text = one.V_Text;
                if (!tMark.V_Gobj.activeSelf)
                {
                    tMark.V_Gobj.SetActive(true);
                }

                // Toggling Center restarts whatever plays when it is enabled.
                tMark.V_Center.gameObject.SetActive(false);
                tMark.V_Center.gameObject.SetActive(true);


                // The fade resumes from the elapsed share of the two-second life. Example: 0.5 s
                // left gives 0.25 remaining and a tween factor of 0.75.
                float curTm = (one.V_DisappearTime - Time.time) / m_KeepBelmezaDefTipSec;
                TweenAlpha tween = tMark.V_Gobj.GetComponent<TweenAlpha>();
                if (tween != null)
                {
                    tween.tweenFactor = 1f - curTm;
                    tween.PlayForward();
                }
            }

            for (int j = i; j < m_BelmezaDefTipObjs.Count; j++)
            {
                if (m_BelmezaDefTipObjs[j].V_Gobj.activeSelf)
                {
                    m_BelmezaDefTipObjs[j].V_Gobj.SetActive(false);
                }
            }
        }
    }
}
