/*
 * Builds, shows and lays out the main-screen activity and function buttons, and routes each click
 * to a window, an alert, a network request or a platform call. Start maps function types to button
 * objects and subscribes each one to function-open notifications. It then sets visibility from the
 * function-open model: an open function shows its button, a closed one configured as visible shows
 * it with a lock overlay, and any other is hidden. After a visibility change,
 * F_RefreshAllButtonState lays out the outside buttons row by row first and records each row's
 * last column in m_CurOutsideIconRowIndex. Inside buttons then continue each row after that column
 * and get slide-and-fade tweens that follow the spread toggle. The open-animation helpers read the
 * same shared row counts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using static Core.MVC.Notifier;
using MU.Manager;
using MU.Data.Config;
using MU.Scence.Battle;
using MU.Scence.GameLogin;
using MU.Scence.GameResDownLoad;
using MU.Common;
using MU.Guild;
using MU.Tool;
using MU.Define;
using MU.Ring;


namespace MU.UI
{
    /// <summary>
    /// Subscriptions to function-open notifications go through BindModel, called without a
    /// receiver. OnDestroy calls the base implementation before removing this panel's own EventMgr
    /// handlers.
    /// </summary>
    public class PanelActivityIcon :BaseTabPanel
    {
        #region inspector fields
        /// <summary>
        /// Every button below that InitFunctionBtns or Start dereferences is used with no null
        /// check, so each of those must be assigned in the inspector or Start throws.
        /// </summary>
        [SerializeField]
        private UIButton m_BtnBoss;
        [SerializeField]
        private UIButton m_BtnMall;
        [SerializeField]
        private UIButton m_BtnShop;
        [SerializeField]
        private UIButton m_BtnRune;
        [SerializeField]
        private UIButton m_BtnReward;
        [SerializeField]
        private UIButton m_BtnPromotion;
        [SerializeField]
        private UIButton m_BtnRingActivity;
        [SerializeField]
        private UIButton m_FindTreasure;
        /// <summary>
        /// Hidden only through F_HideFindTreasureRedDot; nothing in this class turns it on.
        /// </summary>
        [SerializeField]
        private GameObject m_TreaRedDot;
        [SerializeField]
        private UIButton m_LimitTimeBtn;
        /// <summary>
        /// Turned off by OnClickLimitTime when the limit-time window is allowed to open.
        /// </summary>
        [SerializeField]
        private GameObject m_LimitTimeBtnEff;
        [SerializeField]
        private GameObject m_CanPrayMark;
        /// <summary>
        /// Its value means the inside buttons are spread out. It drives collider enabling, the tip
        /// dot, the UIPlayTween direction and the start or end position chosen in
        /// F_RefreshAllButtonState.
        /// </summary>
        [SerializeField]
        private MyUIToggle m_TogSpread;
        /// <summary>
        /// Red tip on the spread toggle, shown only while the toggle is collapsed and the model
        /// reports a changed state.
        /// </summary>
        [SerializeField]
        private GameObject m_SpreadRedIconTip;
        /// <summary>
        /// Parent of the inside buttons; children are found by name, and the names are keys of
        /// m_InsideButtons.
        /// </summary>
        [SerializeField]
        private GameObject m_GoBtnsInside;
        /// <summary>
        /// Parent of the outside buttons; children are found by name, and the names are keys of
        /// m_OutsideButtons.
        /// </summary>
        [SerializeField]
        private GameObject m_GoBtnsOutside;
        /// <summary>
        /// Collected from the toggle's children near the end of Start; TweenShow plays every entry
        /// forward or in reverse.
        /// </summary>
        private UIPlayTween[] m_TogTweenArr;
        /// <summary>
        /// Template cloned under a button as a child named btn_effect by SetBtnOpenEffect.
        /// </summary>
        [SerializeField]
        private GameObject m_BtnOpenEffectSource;
        /// <summary>
        /// Template cloned under a locked button as a child named Lock by SetBtnOpenLock.
        /// </summary>
        [SerializeField]
        private GameObject m_LockSp;
        [SerializeField]
        private UIButton m_rankBtn;
        [SerializeField]
        private UIButton m_BtnMobile;
        [SerializeField]
        private UIButton m_chargeActivityBtn;
        [SerializeField]
        private UIButton m_GeniusBtn;
        /// <summary>
        /// First-charge highlight. RefreshChargeBtnEffect and F_ShowChargeEff turn it on, and
        /// onClickChargeActive turns it off.
        /// </summary>
        [SerializeField]
        private GameObject m_ChargeBtnTx;
        /// <summary>
        /// TweenShow toggles its VIP object opposite to the spread state.
        /// </summary>
        [SerializeField]
        private PanelUserHead m_UserHead;
        [SerializeField]
        private UIButton m_BtnBianQiang;
        /// <summary>
        /// Shown or hidden on each full relayout according to the PKState function id.
        /// </summary>
        [SerializeField]
        private GameObject m_pkFun;
        [SerializeField]
        private UIButton m_btnGuildKing;
        [SerializeField]
        private UIButton m_MergeBtn;
        [SerializeField]
        private UIButton m_TencentBtn;
        [SerializeField]
        private UIButton m_SVIPBtn;
        [SerializeField]
        private UIButton m_IosMoveRewardBtn;
        [SerializeField]
        private UIButton m_HotUpdateButton;
        [SerializeField]
        private UIButton m_btncrossserver;
        [SerializeField]
        private UIButton m_BtnServerMap;
        [SerializeField]
        private UIButton m_BtnEragon;
        /// <summary>
        /// Red dot for the Eragon button, refreshed by RefreshEragonDot after each function-open
        /// notification.
        /// </summary>
        [SerializeField]
        private GameObject m_BtnEragonDot;
        [SerializeField]
        private UIButton m_BtnGlory;
        [SerializeField]
        private UIButton m_BtnCloudBuy;
        [SerializeField]
        private UIButton m_BtnFlashSale;
        [SerializeField]
        private UIButton m_Identify;
        [SerializeField]
        private UIButton m_BtnQQVip;
        [SerializeField]
        private UIButton m_BtnSpecialActivity;
        [SerializeField]
        private UIButton m_BtnLuckTurn;
        /// <summary>
        /// Filled from a URL chosen per account pid in InitSpecialActivityIcon.
        /// </summary>
        [SerializeField]
        private UITexture m_SpecialActivityIcon;
        [SerializeField]
        private UIButton m_BtnFacebook;
        [SerializeField]
        private UIButton m_CaptainShopBtn;
        [SerializeField]
        private UIButton m_SpringActivityBtn;
        [SerializeField]
        private UIButton m_SpringRedPackBtn;
        [SerializeField]
        private UIButton m_BtnKaiFu;
        [SerializeField]
        private UIButton m_VersionBtn;
        [SerializeField]
        private UIButton m_BtnCollectFu;
        [SerializeField]
        private UIButton m_BtnHotPoint;
        [SerializeField]
        private UIButton m_BtnQixiActivity;
        [SerializeField]
        private UIButton m_BtnCarnivalTask;
        [SerializeField]
        private UIButton m_BtnFBLive;
        [SerializeField]
        private UIButton m_BtnNationalDay;
        [SerializeField]
        private UIButton m_BtnChristmasEntrance;
        #endregion
        
        /// <summary>
        /// Horizontal step per column. Buttons grow leftwards: column 0 sits at x 0, column 2 at x
        /// -182.
        /// </summary>
        private const int m_WideSpace = 91;

        /// <summary>
        /// Vertical step per row. Row 1 sits at y 0 and row 2 at y -102, since rows count from 1.
        /// </summary>
        private const int m_HeightSpace = 102;

        /// <summary>
        /// Slide distance: an inside button tweens from 88 units right of its slot into the slot,
        /// and PlayMoveLeftTweenPos moves buttons 88 units left.
        /// </summary>
        private const int m_InsideBtnMoveSpace = 88;

        /// <summary>
        /// Child name that marks an existing open effect. SetBtnOpenEffect checks it so a button is
        /// never given two effects, and HideBtnOpenEffect uses it to find the effect to destroy.
        /// </summary>
        private const string m_btnOpenEffectName = "btn_effect";

        /// <summary>
        /// Child name that marks an existing lock overlay, checked by SetBtnOpenLock and removed by
        /// HideBtnOpenLock.
        /// </summary>
        private const string m_btnLockName = "Lock";
        

        /// <summary>
        /// Per row number, the zero-based column of the last visible outside button; three visible
        /// outside buttons in row 1 give {1: 2}. Rebuilt from scratch by RefreshOutSideRowIndex,
        /// and read by the inside layout and GetOpenInSideBtnPos to place inside buttons after
        /// them.
        /// </summary>
        private Dictionary<int, int> m_CurOutsideIconRowIndex = new Dictionary<int, int>();
        /// <summary>
        /// Null until Start runs InitFunctionBtns, which is why F_CheckBtnOpenState and
        /// F_ShowOpenBtn return early on null. Only buttons in this map have their visibility
        /// driven by function-open state; the mall and find-treasure buttons are not in it.
        /// </summary>
        private Dictionary<EM_FunctionType, GameObject> m_FunctonBtns;

        /// <summary>
        /// Loaded from config when the component is constructed. Keys are child object names, and
        /// each CButtonSort gives q_row and q_order. The layout loops assign columns in dictionary
        /// enumeration order, while the open-position helpers count by q_order.
        /// </summary>
        private Dictionary<string, CButtonSort> m_InsideButtons = DBMgr.GetInstance().V_MainUIButtonConfigDB.F_GetInsideButtonInfo();
        private Dictionary<string, CButtonSort> m_OutsideButtons = DBMgr.GetInstance().V_MainUIButtonConfigDB.F_GetOutsideButtonInfo();

        /// <summary>
        /// Effect children of the two spring buttons. SetSpringActivityBtnEffect looks them up
        /// lazily and keeps retrying while they are still null.
        /// </summary>
        private Transform tranSp, tranRedPack;
        /// <summary>
        /// The collection initializer throws ArgumentException on a repeated key and
        /// NullReferenceException on any unassigned button field, so each function type may appear
        /// once and every referenced field must be set.
        /// </summary>
        private void InitFunctionBtns()
        {
            m_FunctonBtns = new Dictionary<EM_FunctionType, GameObject>
            {
                {EM_FunctionType.Btn_Boss, m_BtnBoss.gameObject},
                {EM_FunctionType.Btn_Tower, m_BtnRune.gameObject},
                {EM_FunctionType.Btn_Reward,m_BtnReward.gameObject},
                {EM_FunctionType.Btn_PromotionJoy,m_BtnPromotion.gameObject},
                {EM_FunctionType.Btn_RingActivity,m_BtnRingActivity.gameObject},
                {EM_FunctionType.Btn_Rank,m_rankBtn.gameObject},
                {EM_FunctionType.Btn_ChargeActivity,m_chargeActivityBtn.gameObject},
                {EM_FunctionType.Btn_MobileVerify,m_BtnMobile.gameObject},
                {EM_FunctionType.Btn_BianQaing,m_BtnBianQiang.gameObject},
                {EM_FunctionType.LimitTimeActivity,m_LimitTimeBtn.gameObject},
                {EM_FunctionType.GuildKingBtn,m_btnGuildKing.gameObject},
                {EM_FunctionType.Btn_Genius,m_GeniusBtn.gameObject},
                {EM_FunctionType.Btn_TencentActivity,m_TencentBtn.gameObject},
                {EM_FunctionType.Btn_Merge,m_MergeBtn.gameObject},
                {EM_FunctionType.SVIP,m_SVIPBtn.gameObject},
                {EM_FunctionType.Btn_IOSMoveReward,m_IosMoveRewardBtn.gameObject},
                {EM_FunctionType.HotUpdate,m_HotUpdateButton.gameObject},
                {EM_FunctionType.Btn_Eragon,m_BtnEragon.gameObject},
                {EM_FunctionType.Btn_Glory,m_BtnGlory.gameObject},
                { EM_FunctionType.Btn_Identify,m_Identify.gameObject},
                { EM_FunctionType.Btn_QQVip,m_BtnQQVip.gameObject},
                { EM_FunctionType.Btn_Shop,m_BtnShop.gameObject},
                { EM_FunctionType.Btn_SpeicalActivity,m_BtnSpecialActivity.gameObject},
                { EM_FunctionType.Btn_CloudBuy,m_BtnCloudBuy.gameObject},
                { EM_FunctionType.Btn_FlashSale,m_BtnFlashSale.gameObject},
                { EM_FunctionType.Btn_LuckTurn,m_BtnLuckTurn.gameObject},
                { EM_FunctionType.Btn_ServerMap, m_BtnServerMap.gameObject },
                { EM_FunctionType.Btn_CaptainShop, m_CaptainShopBtn.gameObject },
                { EM_FunctionType.Btn_SpringActivity, m_SpringActivityBtn.gameObject },
                { EM_FunctionType.Btn_SpringRedPack, m_SpringRedPackBtn.gameObject },
                { EM_FunctionType.Btn_Version, m_VersionBtn.gameObject },
                { EM_FunctionType.Btn_CollectFu, m_BtnCollectFu.gameObject },
                { EM_FunctionType.Btn_HotPoint, m_BtnHotPoint.gameObject },
                { EM_FunctionType.Btn_CarnivalTask, m_BtnCarnivalTask.gameObject},
                { EM_FunctionType.Btn_QixiActivity, m_BtnQixiActivity.gameObject },
                { EM_FunctionType.Btn_FaceBook, m_BtnFacebook.gameObject},
                { EM_FunctionType.Btn_KaiFu,m_BtnKaiFu.gameObject},
                { EM_FunctionType.FBLive, m_BtnFBLive.gameObject},
                { EM_FunctionType.BtnNationalDayActivity, m_BtnNationalDay.gameObject},
                { EM_FunctionType.BtnChristmasEntrance, m_BtnChristmasEntrance.gameObject},
            };
        }

        /// <summary>
        /// The order matters: the map is built before anything iterates it, visibility is set
        /// before layout, and layout runs before the tween components are collected.
        /// </summary>
        private void Start()
        {
            // Must run first, because the BindModel loop and F_CheckBtnOpenState both iterate
            // m_FunctonBtns.
            InitFunctionBtns();
            // Passes the shared function-open model to Init before any BindModel subscription
            // below.
            Init(FunctionOpenMgr.GetInstance().V_Model);
            // Each click handler is added once here. SetBtnOpenEffect later adds HideBtnOpenEffect
            // to some of these same click lists.
            EventDelegate.Add(m_BtnBoss.onClick, new EventDelegate.Callback(ShowMonsterBossWin));
            EventDelegate.Add(m_BtnMall.onClick, ShowMallWin);
            EventDelegate.Add(m_BtnShop.onClick, new EventDelegate.Callback(ShowAuctionWin));
            EventDelegate.Add(m_TogSpread.onChange, OnTogSpread);
            EventDelegate.Add(m_BtnRune.onClick, new EventDelegate.Callback(OnClickTowerBtn));
            EventDelegate.Add(m_FindTreasure.onClick, OnClickFindTreasure);
            EventDelegate.Add(m_BtnReward.onClick, onShowRewardWin);
            EventDelegate.Add(m_BtnPromotion.onClick, OnShowPromotion);
            EventDelegate.Add(m_BtnRingActivity.onClick, new EventDelegate.Callback(F_ClickRingActivity));
            EventDelegate.Add(m_rankBtn.onClick, new EventDelegate.Callback(OnRankClick));
            EventDelegate.Add(m_BtnMobile.onClick, new EventDelegate.Callback(OnClickMobileBtn));
            EventDelegate.Add(m_chargeActivityBtn.onClick, onClickChargeActive);
            EventDelegate.Add(m_BtnBianQiang.onClick, new EventDelegate.Callback(OpenStrong));
            EventDelegate.Add(m_LimitTimeBtn.onClick, new EventDelegate.Callback(OnClickLimitTime));
            EventDelegate.Add(m_GeniusBtn.onClick, new EventDelegate.Callback(OnShowGenius));
            EventDelegate.Add(m_TencentBtn.onClick, new EventDelegate.Callback(OnShowTencentActivityWin));
            EventDelegate.Add(m_MergeBtn.onClick, new EventDelegate.Callback(OnClickMerge));
            EventDelegate.Add(m_SVIPBtn.onClick, new EventDelegate.Callback(OnClickSVIPBtn));
            EventDelegate.Add(m_IosMoveRewardBtn.onClick, new EventDelegate.Callback(OnShowIosMoveWin));
            EventDelegate.Add(m_HotUpdateButton.onClick, OnShowHotUpdate);
            EventDelegate.Add(m_BtnEragon.onClick, new EventDelegate.Callback(OnClickEragon));
            EventDelegate.Add(m_BtnGlory.onClick, new EventDelegate.Callback(OnClickGlory));
            EventDelegate.Add(m_Identify.onClick, new EventDelegate.Callback(OnShowIdentify));
            EventDelegate.Add(m_BtnQQVip.onClick, new EventDelegate.Callback(OnClickQQVIPBtn));
            EventDelegate.Add(m_BtnSpecialActivity.onClick, new EventDelegate.Callback(OnShowSpecialActivity));
            EventDelegate.Add(m_BtnCloudBuy.onClick, new EventDelegate.Callback(OnClickCloudBuy));
            EventDelegate.Add(m_BtnFlashSale.onClick, new EventDelegate.Callback(OnClickFlashSale));
            EventDelegate.Add(m_BtnLuckTurn.onClick, new EventDelegate.Callback(OnClickLuckTurn));
            EventDelegate.Add(m_BtnServerMap.onClick, new EventDelegate.Callback(clickBtnServerMap));
            EventDelegate.Add(m_SpringActivityBtn.onClick, new EventDelegate.Callback(OnSpringActivityBtnClick));
            EventDelegate.Add(m_SpringRedPackBtn.onClick, new EventDelegate.Callback(OnSpringRedPackBtnClick));
            EventDelegate.Add(m_VersionBtn.onClick, new EventDelegate.Callback(OnClickBtnVersion));
            EventDelegate.Add(m_BtnCollectFu.onClick, new EventDelegate.Callback(OnClickBtnCollectFu));
            EventDelegate.Add(m_BtnHotPoint.onClick, new EventDelegate.Callback(OnClickBtnHotPoint));
            EventDelegate.Add(m_BtnQixiActivity.onClick, new EventDelegate.Callback(OnClickQixiActivity));
            EventDelegate.Add(m_BtnCarnivalTask.onClick, new EventDelegate.Callback(OnClickCarnivalTask));
            EventDelegate.Add(m_BtnFacebook.onClick, new EventDelegate.Callback(OnShowFaceBookWin));
            EventDelegate.Add(m_BtnFBLive.onClick, new EventDelegate.Callback(OnClickOnLive));
            EventDelegate.Add(m_BtnNationalDay.onClick, new EventDelegate.Callback(OnClickHolidayHai));
            EventDelegate.Add(m_BtnChristmasEntrance.onClick, new EventDelegate.Callback(OnClickChristmasEntrance));

            // Throws if the tower button has no child named fore. The added guide view is given
            // guide id 23.
            UIGuideView uiGuideView = m_BtnRune.transform.Find("fore").gameObject.AddComponent<UIGuideView>();
            uiGuideView.V_GuildId.Add(23);
            // Every mapped function type notifies OnFunctionClose, whose first argument carries
            // the function type.
            foreach (EM_FunctionType item in m_FunctonBtns.Keys)
            {
                BindModel(item, OnFunctionClose);
            }
            // Sets initial visibility for all mapped buttons; this must happen before the layout
            // below, which positions only active children.
            F_CheckBtnOpenState();

            // Paired with the removal in OnDestroy; the handler refreshes the two spring button
            // effects.
            EventMgr.GetInstance().AddEventHandler(EM_ActivityEvent.SpringFesActivityInfo.ToString(), SetSpringActivityBtnEffect);

            // First full layout, after visibility has been decided.
            F_RefreshAllButtonState();
            // The spread-tip state gets its own subscription, separate from the per-button loop
            // above.
            BindModel(EM_FunctionType.ActivityIconSpreadTip, RefreshOpereteTipState);
            RefreshOpereteTipState(new object[] { FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(EM_FunctionType.ActivityIconSpreadTip) });
 
            F_ShowDungeonIconTip(DungeonMgr.GetInstance().V_Model.V_DungeonLeftTimeCount > 0);
            // UIPlayTween components under the spread toggle are gathered here for TweenShow.
            m_TogTweenArr = m_TogSpread.GetComponentsInChildren<UIPlayTween>();

            // The mobile verification button gets the open effect at startup whether or not it is
            // visible.
            SetBtnOpenEffect(m_BtnMobile.transform);
 
            RefreshChargeBtnEffect();
            RefreshSVIPBtnEff();

            InitSpecialActivityIcon();

            SetSpringActivityBtnEffect();

            // Each ring-activity reward event triggers a full relayout through OnRecvAllInfo,
            // which is also run once now.
            EventMgr.GetInstance().AddEventHandler(EM_EventType.RingActivityGainReward.ToString(), OnRecvAllInfo);
            OnRecvAllInfo();

            // Applies the version check to the hot-point button after the initial visibility pass.
            IsShowBtnHotPoint();
        }

        /// <summary>
        /// Removes the two handlers Start added to EventMgr, so the manager keeps no delegates
        /// pointing at a destroyed panel.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            EventMgr.GetInstance().RemoveEventHandler(EM_ActivityEvent.SpringFesActivityInfo.ToString(), SetSpringActivityBtnEffect);
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.RingActivityGainReward.ToString(),OnRecvAllInfo);
        }

        /// <summary>
        /// Public and not wired to a button in Start; callers outside this class open the window
        /// through it.
        /// </summary>
        public void OnClickKaiFuBtn()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinKaiFuActivity);
        }

        private void showcrossserver()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinCrossServer);
        }

        /// <summary>
        /// Acts only while the SVIP button is active. It can only hide the tx_button02 effect and
        /// never turns it on.
        /// </summary>
        private void RefreshSVIPBtnEff()
        {
            if (m_SVIPBtn.gameObject.activeSelf)
            {
                bool showTip = false;
                // OnClickSVIPBtn stores the value true.ToString() under SVIPTip; it is read back
                // here.
                string tipState = DBMgr.GetInstance().V_SettingConfigDB.F_GetServerSaveInfo(EM_ServerSaveType.SVIPTip);
                if (!string.IsNullOrEmpty(tipState))
                {
                    // bool.Parse throws FormatException on any non-empty value other than a true
                    // or false spelling.
                    showTip = bool.Parse(tipState);
                }
                if (showTip)
                {
                    Transform tran = m_SVIPBtn.transform.FindChild("tx_button02");
                    if (tran != null)
                        tran.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// The highlight is shown only when the charge button has not been clicked this session,
        /// the CHARGE property is exactly 0 and first-charge is open. For example, CHARGE 0, not
        /// clicked and open shows it; any charge above 0 hides it.
        /// </summary>
        private void RefreshChargeBtnEffect()
        {
            long value = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.CHARGE);
            bool isClickChargeBtn = BattleMgr.GetInstance().V_UserModel.V_IsClickChargeBtn;
            bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.FirstChargeActivity);
            m_ChargeBtnTx.SetActive(!isClickChargeBtn && value == 0 && isOpen);
        }

        /// <summary>
        /// 停服更新完成弹充值btn
        /// </summary>
        public void F_ShowChargeEff()
        {
            // Turns the highlight on with none of the checks in RefreshChargeBtnEffect.
            m_ChargeBtnTx.SetActive(true);
        }

        /// <summary>
        /// Handles both opening and closing notifications. args[0] must be an EM_FunctionType, or
        /// the cast throws.
        /// </summary>
        private void OnFunctionClose(params object[] args)
        {
            EM_FunctionType functionType = (EM_FunctionType)args[0];
            // LimitTime notifications are routed to the LimitTimeActivity button, which is the key
            // in the map.
            if (functionType == EM_FunctionType.LimitTime)
            {
                functionType = EM_FunctionType.LimitTimeActivity;
            }
            bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(functionType);
            if (!isOpen)
            {
                // A closed function with a config entry whose q_visible is 0 is hidden. One with a
                // non-zero q_visible is left as it is, so a lock set earlier by
                // F_CheckBtnOpenState stays. This branch indexes the map directly, so the type
                // must be one of its keys.
                CActive tempActive = FunctionOpenMgr.GetInstance().V_Model.F_GetActiveByFuncPage(functionType);
                if (tempActive != null)
                {
                    if (tempActive.q_visible == 0)
                    {
                        m_FunctonBtns[functionType].SetActive(false);
                    }
                }
                else if (m_FunctonBtns.ContainsKey(functionType))
                {
                    m_FunctonBtns[functionType].SetActive(false);
                }
            }
            else if (m_FunctonBtns.ContainsKey(functionType))
            {
                // An open promotion button is shown only if the promotion model allows it on the
                // main UI; other open functions are simply shown.
                if (functionType == EM_FunctionType.Btn_PromotionJoy)
                {
                    m_FunctonBtns[functionType].SetActive(PromotionMgr.GetInstance().V_model.F_IsShowPromotionMainuiBtn());
                }
                else
                {
                    m_FunctonBtns[functionType].SetActive(isOpen);
                }
            }
            // Each notification ends with a full relayout and an Eragon dot refresh, whether or
            // not any button changed.
            F_RefreshAllButtonState();
            RefreshEragonDot();
        }

        /// <summary>
        /// Expects args[1] to be a bool; calls with fewer than two arguments change nothing.
        /// </summary>
        private void RefreshOpereteTipState(params object[] args)
        {
            if (args.Length >= 2)
            {
                bool isChanged = (bool)args[1];
                // Shows the tip only while the toggle is collapsed and the state has changed.
                m_SpreadRedIconTip.gameObject.SetActive(!m_TogSpread.value && isChanged);
            }
        }

        /// <summary>
        /// Assigns columns to the active outside buttons of each row, in enumeration order. For
        /// example, if row 1 has A active, B inactive and C active, A gets column 0 at x 0, C gets
        /// column 1 at x -91, and both sit at y 0.
        /// </summary>
        private void RefreshOutSideRowIndex()
        {
            // Cleared first so rows with no active button drop out; the inside layout then starts
            // those rows at column 0.
            m_CurOutsideIconRowIndex.Clear();
            foreach (KeyValuePair<string, CButtonSort> item in m_OutsideButtons)
            {
                Transform tranOutSideBtn = m_GoBtnsOutside.transform.FindChild(item.Key);
                if (tranOutSideBtn != null && tranOutSideBtn.gameObject.activeSelf)
                {
                    // The first active button of a row records column 0, and each later one
                    // increments it, so the stored value is always the last used column.
                    if (m_CurOutsideIconRowIndex.ContainsKey(item.Value.q_row))
                    {
                        m_CurOutsideIconRowIndex[item.Value.q_row]++;
                    }
                    else
                    {
                        m_CurOutsideIconRowIndex.Add(item.Value.q_row, 0);
                    }
                    // Inactive outside buttons keep their old position but take no column.
                    tranOutSideBtn.localPosition = new Vector3(-m_WideSpace * m_CurOutsideIconRowIndex[item.Value.q_row], -m_HeightSpace * (item.Value.q_row - 1), 0f);
                }
            }
            // Runs after every layout pass, so the hot-point version check overrides any
            // visibility change made before it.
            IsShowBtnHotPoint();
        }

        /// <summary>
        /// eOnlyType limits the pass to one function type; the default None processes every mapped
        /// type. The method changes visibility only and does not relayout, so callers follow it
        /// with F_RefreshAllButtonState as Start does.
        /// </summary>
        public void F_CheckBtnOpenState(EM_FunctionType eOnlyType = EM_FunctionType.None)
        {
            if (m_FunctonBtns == null)
            {
                return;
            }
            foreach (EM_FunctionType funcType in m_FunctonBtns.Keys)
            {
                EM_FunctionType tempFuncType = funcType;
                // With a filter set, every other type is skipped.
                if (eOnlyType != EM_FunctionType.None && eOnlyType != tempFuncType)
                {
                    continue;
                }
                // The hot-update button's visibility belongs to OnlineHotUpdateMgr and is not
                // decided here.
                if (tempFuncType == EM_FunctionType.HotUpdate)
                {
                    OnlineHotUpdateMgr.GetInstance().F_RefreshUpdateIcon();
                    continue;
                }
                bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(tempFuncType);
                if (isOpen)
                {
                    // Matched by GameObject rather than by key. The promotion button follows the
                    // promotion model, and the captain shop button is shown only while the team
                    // condition holds.
                    if (m_FunctonBtns[tempFuncType] == m_BtnPromotion.gameObject)
                    {
                        m_FunctonBtns[tempFuncType].SetActive(PromotionMgr.GetInstance().V_model.F_IsShowPromotionMainuiBtn());
                    }
                    else if (m_FunctonBtns[tempFuncType] == m_CaptainShopBtn.gameObject)// 队长商店只有在队伍中才能打开
                    {
                        m_FunctonBtns[tempFuncType].SetActive(ActivityMgr.GetInstance().V_Model.F_CanShowCaptainShop());
                    }
                    else
                    {
                        m_FunctonBtns[tempFuncType].SetActive(isOpen);
                    }
                }
                else
                {
                    // A closed function with a config entry whose q_visible is non-zero stays
                    // visible with a lock overlay; without such an entry, the button is hidden.
                    CActive active = FunctionOpenMgr.GetInstance().V_Model.F_GetActiveByFuncPage(tempFuncType);
                    if (active != null && active.q_visible != 0)
                    {
                        m_FunctonBtns[tempFuncType].SetActive(true);
                        SetBtnOpenLock(m_FunctonBtns[tempFuncType].transform);
                    }
                    else
                    {
                        m_FunctonBtns[tempFuncType].SetActive(false);
                    }
                }
            }
            IsShowBtnHotPoint();
        }

        /// <summary>
        /// Outside buttons are laid out first, because the inside positions depend on
        /// m_CurOutsideIconRowIndex.
        /// </summary>
        public void F_RefreshAllButtonState()
        {
            RefreshOutSideRowIndex();
            m_pkFun.SetActive(FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.PKState));
            // Per-row column counter for the inside buttons only, local to this pass.
            Dictionary<int, int> dicRowIndex = new Dictionary<int, int>();
            foreach (KeyValuePair<string, CButtonSort> item in m_InsideButtons)
            {
                Transform tranInsideBtn = m_GoBtnsInside.transform.FindChild(item.Key);
                if (tranInsideBtn != null && tranInsideBtn.gameObject.activeSelf)
                {
                    if (dicRowIndex.ContainsKey(item.Value.q_row))
                    {
                        dicRowIndex[item.Value.q_row]++;
                    }
                    else
                    {
                        dicRowIndex.Add(item.Value.q_row, 0);
                    }
                    // In a row with outside buttons, the inside buttons start one column after the
                    // last outside one. For example, with outside last column 2, the first inside
                    // button gets 2 + 0 + 1 = 3, at x -273. A row with no outside buttons starts
                    // at column 0.
                    int posRowIndex = m_CurOutsideIconRowIndex.ContainsKey(item.Value.q_row) ? m_CurOutsideIconRowIndex[item.Value.q_row] + dicRowIndex[item.Value.q_row] + 1 : dicRowIndex[item.Value.q_row];
                    int posX = -m_WideSpace * posRowIndex;
                    int posY = -m_HeightSpace * (item.Value.q_row - 1);
                    
                    // Clears the button's tween target before the position and alpha tweens are
                    // set on the same object.
                    RemoveBtnTweenTarget(tranInsideBtn.gameObject);
                    // The component is reused when present and added otherwise. Its fields are
                    // rewritten every pass, so values from the open animation do not carry over.
                    TweenPosition delayPos = tranInsideBtn.GetComponent<TweenPosition>();
                    if (delayPos == null)
                    {
                        delayPos = tranInsideBtn.gameObject.AddComponent<TweenPosition>();
                    }
                    if (delayPos != null)
                    {
                        delayPos.enabled = false;
                        // The start point is 88 units to the right of the slot, so the slide runs
                        // leftwards into place.
                        delayPos.from.Set(posX + m_InsideBtnMoveSpace, posY, 0f);
                        delayPos.to.Set(posX, posY, 0f);
                        delayPos.duration = 0.33f;
                        // Zero tangents at both keys give an ease-in-out curve from 0 to 1. The
                        // same curve is used for every tween in this class.
                        delayPos.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 0f, 0f));
                        // Later buttons in a row start later: the third button (column counter 2)
                        // waits 0.134 s.
                        delayPos.delay = 0.067f * dicRowIndex[item.Value.q_row];
                        // The tween is left disabled. This line places the button at the end point
                        // when spread and at the start point when collapsed.
                        tranInsideBtn.localPosition = m_TogSpread.value ? delayPos.to : delayPos.from;
                    }
                    MyTweenAlpha delayAlpha = tranInsideBtn.GetComponent<MyTweenAlpha>();
                    if (delayAlpha == null)
                    {
                        delayAlpha = tranInsideBtn.gameObject.AddComponent<MyTweenAlpha>();
                    }
                    if (delayAlpha != null)
                    {
                        delayAlpha.enabled = false;
                        delayAlpha.from = 0f;
                        delayAlpha.to = 1f;
                        delayAlpha.duration = 0.33f;
                        delayAlpha.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 0f, 0f));
                        delayAlpha.delay = 0.067f * dicRowIndex[item.Value.q_row];
                        // When collapsed, the alpha is reset and the collider switched off so
                        // hidden buttons take no clicks; OnTogSpread re-enables the BoxColliders
                        // when spreading.
                        if (m_TogSpread.value)
                            delayAlpha.F_End();
                        else
                        {
                            delayAlpha.F_Init();
                            Collider collider = tranInsideBtn.GetComponent<Collider>();
                            if (collider != null)
                            {
                                collider.enabled = false;
                            }
                        }
                    }
                }
            }
            // Applies the hot-point version check again after the inside layout.
            IsShowBtnHotPoint();
        }

        /// <summary>
        /// 功能开启时播放按钮打开动画
        /// </summary>
        /// <param name="btnName"></param>
        public void F_ShowOpenBtnAni(List<string> btnName)
        {
            // Each name is checked against both the outside and the inside set, so a name listed
            // in both is handled twice. Only buttons that were inactive get moved and animated;
            // buttons that were already active just get the effect.
            for (int i = 0; i < btnName.Count; i++)
            {
                Transform tran = null;
                // A newly shown outside button is placed at its q_order slot, later buttons in its
                // row slide left, it fades in, and the outside row counts are rebuilt.
                if (m_OutsideButtons.ContainsKey(btnName[i]))
                {
                    tran = m_GoBtnsOutside.transform.FindChild(btnName[i]);
                    if (tran != null)
                    {
                        // activeInHierarchy is also false when a parent is inactive, so a button
                        // under a hidden parent is treated as newly opened.
                        if (!tran.gameObject.activeInHierarchy)
                        {
                            tran.gameObject.SetActive(true);
                            tran.localPosition = GetOpenOutSideBtnPos(btnName[i]);
                            PlayOutSideBtnMoveLeft(btnName[i]);
                            RemoveBtnTweenTarget(tran.gameObject);
                            AddOpenBtnTween(tran.gameObject);
                            // Rebuilt after each outside activation so a following inside button
                            // in the same call is placed after the updated outside columns.
                            RefreshOutSideRowIndex();
                        }
                        SetBtnOpenEffect(tran);
                    }
                }
                // A newly shown inside button is placed after the outside buttons and earlier
                // inside siblings, and its later siblings slide left.
                if (m_InsideButtons.ContainsKey(btnName[i]))
                {
                    tran = m_GoBtnsInside.transform.FindChild(btnName[i]);
                    if (tran != null)
                    {
                        if (!tran.gameObject.activeInHierarchy)
                        {
                            tran.gameObject.SetActive(true);
                            tran.localPosition = GetOpenInSideBtnPos(btnName[i]);
                            PlayInSideBtnMoveLeft(btnName[i]);
                            RemoveBtnTweenTarget(tran.gameObject);
                            AddOpenBtnTween(tran.gameObject);
                        }
                        SetBtnOpenEffect(tran);
                        // A lock overlay from a closed-but-visible state is removed once the
                        // button opens.
                        HideBtnOpenLock(tran);
                        // Ensures the button has a UIWidget; the returned reference is not used
                        // further here.
                        UIWidget widget = tran.GetComponent<UIWidget>();
                        if (widget == null)
                        {
                            widget = tran.gameObject.AddComponent<UIWidget>();
                        }
                    }
                }
            }
            // Snaps everything to final slots only when collapsed; when spread, the animated
            // positions stand until the next relayout.
            if (!m_TogSpread.value)
            {
                F_RefreshAllButtonState();
            }
        }


        /// <summary>
        /// The model lists the button types opened by this function id. Any match is shown and
        /// unlocked; captain shop ids are still gated by the team condition.
        /// </summary>
        public void F_ShowOpenBtn(EM_QFunction type)
        {
            bool refreshStatus = false;
            // Fetched before the null check, so this call happens even when the map is not built
            // yet.
            List<EM_FunctionType> openBtnType = FunctionOpenMgr.GetInstance().V_Model.F_GetOpenBtnType(type);
            if (m_FunctonBtns == null)
            {
                return;
            }
            for (int i = 0; i < openBtnType.Count; i++)
            {
                if (m_FunctonBtns.ContainsKey(openBtnType[i]))
                {
                    if (type == EM_QFunction.CaptainShop || type == EM_QFunction.CaptainShop2)// 队长商店只有在队伍中才能打开
                    {
                        bool isShow = ActivityMgr.GetInstance().V_Model.F_CanShowCaptainShop();
                        m_FunctonBtns[openBtnType[i]].SetActive(isShow);
                    }
                    else
                    {
                        m_FunctonBtns[openBtnType[i]].SetActive(true);
                    }
                    // The lock is removed even when the captain shop button stays hidden.
                    HideBtnOpenLock(m_FunctonBtns[openBtnType[i]].transform);
                    refreshStatus = true;
                }
            }
            // Relayout happens only if at least one mapped button matched.
            if (refreshStatus)
            {
                F_RefreshAllButtonState();
            }
        }

        /// <summary>
        /// Looks for the name under the inside root first, then under the outside root, and returns
        /// null if neither has it.
        /// </summary>
        public Transform F_GetOpenBtnTran(string btnName)
        {
            Transform tran = m_GoBtnsInside.transform.FindChild(btnName);
            if (tran != null)
            {

                // An inactive button is moved to the slot it would open into, so a caller reading
                // its position gets that slot.
                if (!tran.gameObject.activeInHierarchy)
                {
                    tran.localPosition = GetOpenInSideBtnPos(btnName);
                }
                return tran;
            }
            tran = m_GoBtnsOutside.transform.FindChild(btnName);
            if (tran != null)
            {
                if (!tran.gameObject.activeInHierarchy)
                {
                    tran.localPosition = GetOpenOutSideBtnPos(btnName);
                }
                return tran;
            }
            return null;
        }

        /// <summary>
        /// Sends the guild stage panel request; any window opens from the response, not from here.
        /// </summary>
        public void ShowShenDian()
        {
            GuildMgr.GetInstance().v_net.ReqGuildStageHomePanelMessage();

        }

        /// <summary>
        /// OnTogSpread is bound to the toggle's onChange in Start.
        /// </summary>
        public void F_ShowBtns()
        {
            m_TogSpread.value = true;
        }

        /// <summary>
        /// Collapses through the same toggle used by the spread button.
        /// </summary>
        public void F_HideBtns()
        {
            m_TogSpread.value = false;
        }

        /// <summary>
        /// Adds at most one effect per button, because the name check stops a second clone. Each
        /// new effect also registers HideBtnOpenEffect on that button's click.
        /// </summary>
        private void SetBtnOpenEffect(Transform tran)
        {
			UIButton btn = tran.GetComponent<UIButton>();
            Transform effTran = tran.FindChild(m_btnOpenEffectName);
            if (btn != null && effTran == null)
            {
                // Unity keeps world position when the parent changes, so local position and scale
                // are reset right after parenting.
                GameObject tempGo = GameObject.Instantiate(m_BtnOpenEffectSource);
                tempGo.transform.parent = btn.gameObject.transform;
                tempGo.transform.localPosition = Vector3.zero;
                tempGo.transform.localScale = Vector3.one;
                tempGo.name = m_btnOpenEffectName;
                // Adds a UIEventListener when the template lacks one.
                UIEventListener listener = tempGo.GetComponent<UIEventListener>();
                if (listener == null)
                {
                    tempGo.AddComponent<UIEventListener>();
                }

                // Registered only when a new effect is created, so repeat calls add no duplicate
                // handlers.
                EventDelegate.Add(btn.onClick, new EventDelegate.Callback(HideBtnOpenEffect));
            }
        }

        private void OutSidePosition()
        {
        }

        /// <summary>
        /// The click callback takes no arguments, so the clicked button is taken from the UI
        /// camera's ray hit. Its effect child is destroyed and this handler removes itself from
        /// that button.
        /// </summary>
        private void HideBtnOpenEffect()
        {
            // With nothing under the ray, the effect stays and the handler stays registered.
            if (UICamera.GetRayHitObject() != null)
            {
                Transform effTran = UICamera.GetRayHitObject().transform.FindChild(m_btnOpenEffectName);
                if (effTran != null)
                {
                    Destroy(effTran.gameObject);
                }
                UIButton btn = UICamera.GetRayHitObject().GetComponent<UIButton>();
                if (btn != null)
                {
                    EventDelegate.Remove(btn.onClick, HideBtnOpenEffect);
                }
            }
        }

        /// <summary>
        /// Null input is ignored. A lock is added only to objects with a UIButton and no existing
        /// Lock child.
        /// </summary>
        private void SetBtnOpenLock(Transform tran)
        {
            if (tran == null)
            {
                return;
            }

            UIButton btn = tran.GetComponent<UIButton>();
            Transform lockTran = tran.FindChild(m_btnLockName);
            if (btn != null && lockTran == null)
            {
                GameObject tempGo = GameObject.Instantiate(m_LockSp);
                tempGo.transform.parent = btn.gameObject.transform;
                tempGo.transform.localPosition = Vector3.zero;
                tempGo.transform.localScale = Vector3.one;
                tempGo.name = m_btnLockName;
            }
        }

        /// <summary>
        /// Destroys the Lock child if present; null input and missing locks are ignored.
        /// </summary>
        private void HideBtnOpenLock(Transform tran)
        {
            if (tran != null)
            {
                Transform lockTran = tran.FindChild(m_btnLockName);
                if (lockTran != null)
                {
                    Destroy(lockTran.gameObject);
                }
            }
        }

        /// <summary>
        /// The button's current local position, set by the caller, becomes the tween end point. The
        /// position tween is configured but left disabled, while the alpha tween plays from 0 to 1
        /// at once. The delay field is not set here, so it keeps any value a previous layout pass
        /// gave this component.
        /// </summary>
        private void AddOpenBtnTween(GameObject go)
        {
            TweenPosition delayPos = go.GetComponent<TweenPosition>();
            if (delayPos == null)
            {
                delayPos = go.AddComponent<TweenPosition>();
            }
            if (delayPos != null)
            {
                delayPos.enabled = false;
                // The position is read after the caller moved the button to its open slot, so from
                // is 88 units to the right of that slot.
                Vector3 originalPos = go.transform.localPosition;
                delayPos.from.Set(originalPos.x + m_InsideBtnMoveSpace, originalPos.y, originalPos.z);
                delayPos.to.Set(originalPos.x, originalPos.y, originalPos.z);
                delayPos.duration = 0.33f;
                delayPos.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 0f, 0f));

            }
            MyTweenAlpha delayAlpha = go.GetComponent<MyTweenAlpha>();
            if (delayAlpha == null)
            {
                delayAlpha = go.AddComponent<MyTweenAlpha>();
            }
            if (delayAlpha != null)
            {
                delayAlpha.enabled = false;
                delayAlpha.from = 0f;
                delayAlpha.to = 1f;
                delayAlpha.duration = 0.33f;
                delayAlpha.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 0f, 0f));
                delayAlpha.PlayForward();
            }
        }

        /// <summary>
        /// Slides left every active inside button in the same row with a higher q_order than the
        /// named one, starting from each button's current position.
        /// </summary>
        private void PlayInSideBtnMoveLeft(string name)
        {
            if (m_InsideButtons.ContainsKey(name))
            {
                foreach (KeyValuePair<string, CButtonSort> item in m_InsideButtons)
                {
                    // Only strictly higher q_order values move, so the named button and earlier
                    // siblings stay put.
                    if (item.Value.q_row == m_InsideButtons[name].q_row && item.Value.q_order > m_InsideButtons[name].q_order)
                    {
                        Transform tran = m_GoBtnsInside.transform.FindChild(item.Key);
                        if (tran != null && tran.gameObject.activeSelf)
                        {
                            RemoveBtnTweenTarget(tran.gameObject);
                            PlayMoveLeftTweenPos(tran.gameObject);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Slides left the buttons that sit after the named outside button in its row.
        /// </summary>
        private void PlayOutSideBtnMoveLeft(string name)
        {
            if (m_OutsideButtons.ContainsKey(name))
            {
                foreach (KeyValuePair<string, CButtonSort> item in m_OutsideButtons)
                {
                    if (item.Value.q_row == m_OutsideButtons[name].q_row && item.Value.q_order > m_OutsideButtons[name].q_order)
                    {
                        Transform tran = m_GoBtnsInside.transform.FindChild(item.Key);
                        if (tran != null && tran.gameObject.activeSelf)
                        {
                            RemoveBtnTweenTarget(tran.gameObject);
                            PlayMoveLeftTweenPos(tran.gameObject);
                        }
                    }
                }
                // Inside buttons always follow the outside ones in a row, so every active inside
                // button on that row slides left regardless of q_order.
                foreach (KeyValuePair<string, CButtonSort> item in m_InsideButtons)
                {
                    if (item.Value.q_row == m_OutsideButtons[name].q_row)
                    {
                        Transform tran = m_GoBtnsInside.transform.FindChild(item.Key);
                        if (tran != null && tran.gameObject.activeSelf)
                        {
                            RemoveBtnTweenTarget(tran.gameObject);
                            PlayMoveLeftTweenPos(tran.gameObject);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the slot an inside button would take, counting by q_order whether or not
        /// siblings are active. Unknown names give Vector3.zero.
        /// </summary>
        private Vector3 GetOpenInSideBtnPos(string name)
        {
            if (m_InsideButtons.ContainsKey(name))
            {
                // After the loop this is 1-based, because the button counts itself.
                int rowIndex = 0;
                foreach (KeyValuePair<string, CButtonSort> item in m_InsideButtons)
                {
                    if (item.Value.q_row == m_InsideButtons[name].q_row)
                    {
                        if (item.Value.q_order <= m_InsideButtons[name].q_order)
                        {
                            rowIndex++;
                        }
                    }
                }
                // With outside buttons in the row, the column is the outside last column plus this
                // count: outside last column 1 and count 2 give column 3, at x -273. Without them,
                // the column is count minus 1.
                int posRowIndex = m_CurOutsideIconRowIndex.ContainsKey(m_InsideButtons[name].q_row) ? m_CurOutsideIconRowIndex[m_InsideButtons[name].q_row] + rowIndex : rowIndex - 1;
                return new Vector3(-m_WideSpace * posRowIndex, -m_HeightSpace * (m_InsideButtons[name].q_row - 1), 0f);
            }
            return Vector3.zero;
        }

        /// <summary>
        /// Returns the slot an outside button would take. Its column is the number of same-row
        /// entries with q_order up to its own, minus 1, active or not. For example, q_orders 1, 3
        /// and 5 with the name at 3 give column 1, at x -91.
        /// </summary>
        private Vector3 GetOpenOutSideBtnPos(string name)
        {
            if (m_OutsideButtons.ContainsKey(name))
            {
                int rowIndex = 0;
                foreach (KeyValuePair<string, CButtonSort> item in m_OutsideButtons)
                {
                    if (item.Value.q_row == m_OutsideButtons[name].q_row)
                    {
                        if (item.Value.q_order <= m_OutsideButtons[name].q_order)
                        {
                            rowIndex++;
                        }
                    }
                }
                // Unknown names fall through to Vector3.zero below.
                return new Vector3(-m_WideSpace * (rowIndex - 1), -m_HeightSpace * (m_OutsideButtons[name].q_row - 1), 0f);
            }
            return Vector3.zero;
        }

        /// <summary>
        /// Tweens from the current position to 88 units left of it over 0.33 s.
        /// </summary>
        private void PlayMoveLeftTweenPos(GameObject go)
        {
            TweenPosition delayPos = go.GetComponent<TweenPosition>();
            if (delayPos == null)
            {
                delayPos = go.AddComponent<TweenPosition>();
            }
            delayPos.enabled = false;
            // Read at call time, so a button already mid-slide starts its new slide from wherever
            // it currently is.
            Vector3 originalPos = go.transform.localPosition;
            delayPos.from.Set(originalPos.x, originalPos.y, originalPos.z);
            delayPos.to.Set(originalPos.x - m_InsideBtnMoveSpace, originalPos.y, originalPos.z);
            delayPos.duration = 0.33f;
            delayPos.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 0f, 0f));
            // Reset before playing so the tween restarts from the new start point even if it ran
            // before.
            delayPos.ResetToBeginning();
            delayPos.PlayForward();
        }

        /// <summary>
        /// Used before every tween setup in this class. Objects without a UIButton are left
        /// unchanged.
        /// </summary>
        private void RemoveBtnTweenTarget(GameObject go)
        {
            UIButton btn = go.GetComponent<UIButton>();
            if (btn != null)
            {
                btn.tweenTarget = null;
            }
        }

        /// <summary>
        /// Throws if the button has no HandMark child. The request carries the player's own id.
        /// </summary>
        private void OpenStrong()
        {
            m_BtnBianQiang.transform.FindChild("HandMark").gameObject.SetActive(false);
            // The fight-power request is sent on every click; this handler opens no window
            // directly.
            BattleMgr.GetInstance().V_GuardNetLogic.ReqFightPowerMessage(BattleMgr.GetInstance().V_UserModel.V_ID);
        }

        /// <summary>
        /// The click handlers below that call F_CheckMainUIBtnOpenAndShowTips open their window
        /// only when it returns true.
        /// </summary>
        private void ShowMallWin()
        {
            // Checks Btn_Mall, even though the mall button is not in m_FunctonBtns.
            bool isCanOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(EM_FunctionType.Btn_Mall);
            if (isCanOpen)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinMall);
            }
        }

        private void ShowAuctionWin()
        {
            bool isCanOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(EM_FunctionType.Btn_Shop);
            if (isCanOpen)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinAuction);
            }
        }

        /// <summary>
        /// The alert receives the button's world position and its function type as an argument
        /// array.
        /// </summary>
        private void F_ClickRingActivity()
        {
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.AlertMainUIBtnList, new object[] { m_BtnRingActivity.gameObject.transform.position, EM_FunctionType.Btn_RingActivity });
        }

        private void OnRankClick()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinRank);
        }

        /// <summary>
        /// Setting the flag keeps RefreshChargeBtnEffect from turning the highlight back on; this
        /// handler opens no window.
        /// </summary>
        private void onClickChargeActive()
        {
            BattleMgr.GetInstance().V_UserModel.V_IsClickChargeBtn = true;
            m_ChargeBtnTx.SetActive(false);

        }

        /// <summary>
        /// Opens the mobile verification window, passing false as the second argument.
        /// </summary>
        private void OnClickMobileBtn()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinMobileAttestation, false);
        }

        public void F_ShowDungeonIconTip(bool pShow)
        {
        }

        /// <summary>
        /// Opens with no function-open check, unlike the mall and auction handlers.
        /// </summary>
        private void ShowMonsterBossWin()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinMonsterBoss);
        }

        /// <summary>
        /// Runs on every toggle change.
        /// </summary>
        private void OnTogSpread()
        {
            // The true argument includes inactive children, so colliders on hidden inside buttons
            // follow the toggle too.
            BoxCollider[] arr = m_GoBtnsInside.GetComponentsInChildren<BoxCollider>(true);
            for (int i = 0; i < arr.Length; i++)
            {
                arr[i].enabled = m_TogSpread.value;
            }
            // Spreading clears the tip; collapsing restores it from the model's stored tip state.
            if (m_TogSpread.value)
            {
                m_SpreadRedIconTip.gameObject.SetActive(false);
            }
            else
            {
                bool isChanged = FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(EM_FunctionType.ActivityIconSpreadTip);
                m_SpreadRedIconTip.gameObject.SetActive(isChanged);
            }
            TweenShow(m_TogSpread.value);
        }

        /// <summary>
        /// Forward when spreading and reverse when collapsing.
        /// </summary>
        private void TweenShow(bool isShow)
        {
            for (int i = 0; i < m_TogTweenArr.Length; i++)
            {
                if (isShow)
                {
                    m_TogTweenArr[i].playDirection = AnimationOrTween.Direction.Forward;
                }
                else
                {
                    m_TogTweenArr[i].playDirection = AnimationOrTween.Direction.Reverse;
                }
                // Calls Play(true) on every collected UIPlayTween.
                m_TogTweenArr[i].Play(true);
            }
            // The user head VIP object is adjusted only while Btn_Boss is open, with visibility
            // opposite to the spread state.
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.Btn_Boss))
            {
                m_UserHead.F_SetVipObiVisibel(!isShow, m_UserHead.m_IsForceHideVipObj, isShow);
            }
        }

        /// <summary>
        /// Not wired to any button in Start.
        /// </summary>
        private void OnShowPrayWin()
        {
            bool isCanOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(EM_FunctionType.Btn_Pray);
            if (isCanOpen)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinPray, false);
            }
        }

        /// <summary>
        /// Wired to the iOS move reward button; it checks IOSMoveReward, while that button's map
        /// key is Btn_IOSMoveReward.
        /// </summary>
        private void OnShowIosMoveWin()
        {
            bool isCanOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(EM_FunctionType.IOSMoveReward);
            if (isCanOpen)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinIosMoveReward);
            }
        }


        /// <summary>
        /// The tower guide is hidden only after the window is allowed to open.
        /// </summary>
        private void OnClickTowerBtn()
        {
            bool isCanOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(EM_FunctionType.Btn_Tower);
            if (isCanOpen)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinTower);
                GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.Tower);
            }
        }

        /// <summary>
        /// The check uses Btn_FindTreasure, although this button is not in m_FunctonBtns.
        /// </summary>
        private void OnClickFindTreasure()
        {
            bool isCanOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(EM_FunctionType.Btn_FindTreasure);
            if (isCanOpen)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinFindTreasure);
            }
        }

        /// <summary>
        /// Public so other code can clear the find-treasure dot.
        /// </summary>
        public void F_HideFindTreasureRedDot()
        {
            m_TreaRedDot.SetActive(false);
        }

        /// <summary>
        /// The effect is turned off only when the check passes.
        /// </summary>
        private void OnClickLimitTime()
        {
            bool isCanOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(EM_FunctionType.LimitTimeActivity);
            if (isCanOpen)
            {
                m_LimitTimeBtnEff.SetActive(false);
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinLimitTimeActivity);
            }
        }

        /// <summary>
        /// The effect child is hidden only when the check passes, and only if it exists.
        /// </summary>
        private void OnClickEragon()
        {
            bool isCanOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(EM_FunctionType.Btn_Eragon);

            if (isCanOpen)
            {
                Transform tran = m_BtnEragon.transform.FindChild("tx_button02");

                if (tran != null)
                    tran.gameObject.SetActive(false);
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinEragonActivity);
            }
        }

        /// <summary>
        /// The params signature lets it be used as a notification callback; here it is called from
        /// OnFunctionClose.
        /// </summary>
        private void RefreshEragonDot(params object[] args)
        {
            m_BtnEragonDot.SetActive(FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(EM_FunctionType.Btn_Eragon));
        }

        /// <summary>
        /// With GloryCost open, an award request is sent for the glory cost info and for the daily
        /// one, whichever exist, and possibly both. The window then opens whether or not GloryCost
        /// is open.
        /// </summary>
        private void OnClickGlory()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.GloryCost))
            {
                if (ActivityMgr.GetInstance().V_Model.F_GetGloryCostInfo() != null)
                {
                    ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityReceiveAward(ActivityMgr.GetInstance().V_Model.F_GetGloryCostInfo().V_ActivityId, (byte)RechargeType.ReturnGold);
                }
                if (ActivityMgr.GetInstance().V_Model.F_GetDayGloryCostInfo() != null)
                {
                    ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityReceiveAward(ActivityMgr.GetInstance().V_Model.F_GetDayGloryCostInfo().V_ActivityId, (byte)RechargeType.ReturnGold);
                }
            }
            // Runs after the award requests are sent, without waiting for their responses.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinReturnActivity);
            //点击隐藏我的光荣归来红点提示
            Transform tranImg = m_BtnGlory.transform.FindChild("tx_button02");
            if (tranImg != null) tranImg.gameObject.SetActive(false);
        }

        /// <summary>
        /// Not wired in Start. It sends the same award requests as OnClickGlory, then navigates
        /// using the first open function in the order below.
        /// </summary>
        private void OpenOldRetrurnDirectly()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.GloryCost))
            {
                if (ActivityMgr.GetInstance().V_Model.F_GetGloryCostInfo() != null)
                {
                    ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityReceiveAward(ActivityMgr.GetInstance().V_Model.F_GetGloryCostInfo().V_ActivityId, (byte)RechargeType.ReturnGold);
                }
                if (ActivityMgr.GetInstance().V_Model.F_GetDayGloryCostInfo() != null)
                {
                    ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityReceiveAward(ActivityMgr.GetInstance().V_Model.F_GetDayGloryCostInfo().V_ActivityId, (byte)RechargeType.ReturnGold);
                }
            }
            //老回归
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.ReturnLogin))
            {
                // Later branches are reached only when every earlier function is closed; if none
                // is open, nothing is navigated to.
                Util.F_FastToOtherPanel(299, 11);
            }
            else if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.GloryExclusive))
            {
                Util.F_FastToOtherPanel(299, 12);
            }
            else if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.GloryCost))
            {
                Util.F_FastToOtherPanel(299, 13);
            }
            else if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.ReturnPrivilege))
            {
                Util.F_FastToOtherPanel(299, 14);
            }
            else if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.ThanksOldFirend))
            {
                Util.F_FastToOtherPanel(299, 15);
            }
        }

        /// <summary>
        /// Opens the window first, then hides the red dot.
        /// </summary>
        private void OnClickMerge()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinMergeActivity);
            //点击隐藏合服红点提示
            Transform tranImg = m_MergeBtn.transform.FindChild("tx_button02");
            if (tranImg != null) tranImg.gameObject.SetActive(false);
        }

        /// <summary>
        /// The dismissal is saved only when the effect child exists, and RefreshSVIPBtnEff reads it
        /// back.
        /// </summary>
        private void OnClickSVIPBtn()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinSVIP);

            Transform tranImg = m_SVIPBtn.transform.FindChild("tx_button02");
            if (tranImg != null)
            {
                tranImg.gameObject.SetActive(false);
                // The stored text is true.ToString(), which RefreshSVIPBtnEff parses with
                // bool.Parse.
                DBMgr.GetInstance().V_SettingConfigDB.F_SetServerSaveInfo(EM_ServerSaveType.SVIPTip, true.ToString());
            }
        }

        /// <summary>
        /// The result of F_IsNewVersion chooses between the SDK call and the in-game window.
        /// </summary>
        private void OnClickQQVIPBtn()
        {
            bool isOldVersion = false;
            isOldVersion = GameResDownLoadMgr.GetInstance().V_DownLoadModel.F_IsNewVersion();
            // When F_IsNewVersion returns true, the SDK page opens and the window is skipped.
            if (isOldVersion)
            {
                PhoneHelper.GetInstance().F_OpenSDKQQVip();
                return;
            }

            // Reached only when F_IsNewVersion returns false.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinQQVip);
        }

        /// <summary>
        /// A passed check opens the shared button-list alert anchored at the reward button.
        /// </summary>
        private void onShowRewardWin()
        {
            bool isCanOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(EM_FunctionType.Btn_Reward);
            if (isCanOpen)
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.AlertMainUIBtnList, new object[] { m_BtnReward.gameObject.transform.position, EM_FunctionType.Btn_Reward });
        }

        /// <summary>
        /// Opens the promotion window only when the Btn_PromotionJoy check passes.
        /// </summary>
        private void OnShowPromotion()
        {
            bool isCanOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(EM_FunctionType.Btn_PromotionJoy);
            if (isCanOpen)
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinPromotionJob);
        }

        /// <summary>
        /// Opens the window first, then hides the red dot.
        /// </summary>
        private void OnShowGenius()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinGeniusActivity);
            //点击隐藏天才红点提示
            Transform tranImg = m_GeniusBtn.transform.FindChild("tx_button02");
            if (tranImg != null) tranImg.gameObject.SetActive(false);
        }

        private void OnShowTencentActivityWin()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinTencentActivity);
            //点击隐藏腾讯活动红点提示
            Transform tranImg = m_TencentBtn.transform.FindChild("tx_button02");
            if (tranImg != null) tranImg.gameObject.SetActive(false);
        }

        /// <summary>
        /// The effect is hidden before the manager opens the detail view.
        /// </summary>
        private void OnShowHotUpdate()
        {
            Transform tranImg = m_HotUpdateButton.transform.FindChild("tx_button02");
            if (tranImg != null) tranImg.gameObject.SetActive(false);
            // OnlineHotUpdateMgr owns the detail view, just as it owns this button's visibility in
            // F_CheckBtnOpenState.
            OnlineHotUpdateMgr.GetInstance().OpenHotUpdateDetail();
        }

        /// <summary>
        /// Opens the window first, then hides the red dot.
        /// </summary>
        private void OnShowIdentify()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinIdentifyTreasure);
            //点击隐藏珍宝鉴定红点提示
            Transform tranImg = m_Identify.transform.FindChild("tx_button02");
            if (tranImg != null) tranImg.gameObject.SetActive(false);
        }

        /// <summary>
        /// Opens with no function-open check.
        /// </summary>
        private void OnShowSpecialActivity()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinSpecialActivity);
        }

        /// <summary>
        /// The config string holds entries of the form pid|url separated by semicolons. An entry
        /// matching the account pid wins at once, and a pid 0 entry serves as a fallback. For
        /// example, with 0|a;7|b, pid 7 gets b and pid 5 gets a.
        /// </summary>
        private void InitSpecialActivityIcon()
        {
            // A missing config entry leaves the icon unchanged with no log.
            CGlobal global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(814);
            if (global != null)
            {
                string str = global.q_string_value;
                try
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        string url = string.Empty;
                        // An entry without a pipe or with a non-numeric pid throws inside the try.
                        // Any URL chosen so far is then dropped and the error is logged.
                        string[] arr1 = str.Split(new char[] { ';' });
                        for (int i = 0; i < arr1.Length; i++)
                        {
                            string[] arr2 = arr1[i].Split(new char[] { '|' });
                            int pid = Convert.ToInt32(arr2[0]);
                            string value = arr2[1];
                            // break stops at the first exact pid match, so later entries are not
                            // read.
                            if (LoginMgr.GetInstance().V_AccoutInfo.V_Pid == pid)
                            {
                                url = value;
                                break;
                            }
                            else if (pid == 0)
                            {
                                // No break here, so if several pid 0 entries appear, the last one
                                // seen before an exact match is kept.
                                url = value;
                            }
                        }
                        // When no entry matches and there is no pid 0 fallback, only a log line is
                        // written.
                        if (!string.IsNullOrEmpty(url))
                        {
                            TextureAtlas.GetInstance().F_SetNewTextureByUrl(m_SpecialActivityIcon, url);
                        }
                        else
                        {
                            Debuger.Log("------解析不到" + str + "-----pid:" + LoginMgr.GetInstance().V_AccoutInfo.V_Pid);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The raw config string is logged.
                    Debuger.LogError("----解析失败：" + str);
                }
            }
        }

        /// <summary>
        /// Opens the window first, then hides the red dot.
        /// </summary>
        private void OnClickCloudBuy()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinCloudBuy);
            //点击隐藏云购红点提示
            Transform tranImg = m_BtnCloudBuy.transform.FindChild("tx_button02");
            if (tranImg != null) tranImg.gameObject.SetActive(false);
        }

        private void OnClickCarnivalTask()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinCarvinalTask);
            //点击隐藏狂欢任务红点提示
            Transform tranImg = m_BtnCarnivalTask.transform.FindChild("tx_button02");
            if (tranImg != null) tranImg.gameObject.SetActive(false);
        }

        private void OnClickFlashSale()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinFlashSale);
            //点击隐藏限时抢购红点提示
            Transform tranImg = m_BtnFlashSale.transform.FindChild("tx_button02");
            if (tranImg != null) tranImg.gameObject.SetActive(false);
        }

        private void OnClickLuckTurn()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinLuckTurn);
            //点击隐藏幸运转动红点提示
            Transform tranImg = m_BtnLuckTurn.transform.FindChild("tx_button02");
            if (tranImg != null) tranImg.gameObject.SetActive(false);
        }

        private void clickBtnServerMap()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinServermap);
        }

        private void OnClickBtnVersion()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinUpdateTip);
        }

        /// <summary>
        /// The collect request is sent before the window opens.
        /// </summary>
        private void OnClickBtnCollectFu()
        {
            bool isCanOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(EM_FunctionType.Btn_CollectFu);
            if (isCanOpen)
            {
                // The request goes out before the window opens, on every click that passes the
                // check.
                ActivityMgr.GetInstance().V_NetLogic.F_ReqCollectFuMessage();
                Transform tranImg = m_BtnCollectFu.transform.FindChild("tx_button02");
                if (tranImg != null)
                {
                    // The window's animation flag is set only when the dot was showing and collect
                    // info is already loaded.
                    if (tranImg.gameObject.active && ActivityMgr.GetInstance().V_Model.F_GetCollectFuInfo() != null)
                    {
                        ActivityMgr.GetInstance().V_Model.F_SetWinCollectFuAniPlay(true);
                    }
                    tranImg.gameObject.SetActive(false);
                }
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinCollectFu);
            }

        }

        /// <summary>
        /// Hides the effect, then hands off to the platform helper; no in-game window opens.
        /// </summary>
        private void OnClickBtnHotPoint()
        {
            bool isCanOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(EM_FunctionType.Btn_HotPoint);
            if (isCanOpen)
            {
                Transform tranImg = m_BtnHotPoint.transform.FindChild("tx_button02");
                if (tranImg != null)
                {
                    tranImg.gameObject.SetActive(false);
                }
                // PhoneHelper opens the hot-point page.
                PhoneHelper.GetInstance().F_OpenHotPoint();

            }
        }

        /// <summary>
        /// Opens with an empty completion callback, then hides the button's effect.
        /// </summary>
        private void OnClickQixiActivity()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinQixiActivity, true, (obj) =>
            {
            });
            Transform tranImg = m_BtnQixiActivity.transform.FindChild("tx_button02");
            if (tranImg != null)
            {
                tranImg.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Hides the hot-point button when the device version compares lower than the configured
        /// minimum; it never shows it. It runs after each layout pass, so any earlier activation is
        /// overridden on such devices.
        /// </summary>
        private void IsShowBtnHotPoint()
        {
            string phoneVersion = PhoneHelper.GetInstance().F_GetPhoneVersion();
            // The configured version is trimmed before the comparison.
            string iosVersion = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1857).q_string_value.Trim();
            // A negative result from CompareVer means the phone version is lower.
            if (ExtensionUtil.CompareVer(phoneVersion, iosVersion) < 0)
            {
                m_BtnHotPoint.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 端午活动按钮点击回调
        /// </summary>
        private void OnSpringActivityBtnClick()
        {
            //请求端午活动信息
            ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo((int)EM_ActivityType.SpringFesMerryGoRound, (byte)RechargeType.ReturnGold);
            // The info request is sent just before this, so the window opens without waiting for
            // the response.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinSpringFesActivity, true, (obj) =>
            {
            });
            Transform tranImg = m_BtnFlashSale.transform.FindChild("tx_button02");
            if (tranImg != null)
            {
                tranImg.gameObject.SetActive(false);
            }
        }

        private void OnSpringRedPackBtnClick()
        {
            //请求端午活动信息
            ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo((int)EM_ActivityType.SpringFesRedPack, (byte)RechargeType.ReturnGold);
            // Requests the red-pack info, then opens its window with an empty callback.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinSpringRedPack, true, (obj) =>
            {
            });
        }

        /// <summary>
        /// Runs at startup and on each SpringFesActivityInfo event. It sets each spring button's
        /// effect from the activity model.
        /// </summary>
        private void SetSpringActivityBtnEffect(params object[] args)
        {
            if (m_SpringActivityBtn == null || m_SpringRedPackBtn == null)
            {
                return;
            }
            // The lookup is cached once found; while still null, it is retried on the next call.
            if (tranSp == null)
                tranSp = m_SpringActivityBtn.transform.FindChild("tx_button02");

            if (tranRedPack == null)
                tranRedPack = m_SpringRedPackBtn.transform.FindChild("tx_button02");

            // A button with no effect child is skipped.
            if (tranSp != null)
            {
                tranSp.gameObject.SetActive(ActivityMgr.GetInstance().V_Model.F_IsSpringActivityBtnEffectShow());
            }
            if (tranRedPack != null)
            {
                tranRedPack.gameObject.SetActive(ActivityMgr.GetInstance().V_Model.F_IsSpringRedPackActivityBtnEffectShow());
            }
        }
        /// <summary>
        /// Relayouts on every ring reward event, and additionally logs when the ring step is -1 or
        /// 0.
        /// </summary>
        private void OnRecvAllInfo(params object[] pArgs)
        {
            // Both branches call F_RefreshAllButtonState; only the log differs.
            if (RingMgr.GetInstance().v_ringactivity.V_CurStep == -1 || RingMgr.GetInstance().v_ringactivity.V_CurStep == 0)
            {
                Debuger.Log("RingActivityEnterance m_Enterance SetActive false curstep:" + RingMgr.GetInstance().v_ringactivity.V_CurStep);
                F_RefreshAllButtonState();
            }
            else
            {
                F_RefreshAllButtonState();
            }
        }

        /// <summary>
        /// A passed check opens the shared button-list alert anchored at the Facebook button.
        /// </summary>
        private void OnShowFaceBookWin()
        {
            bool isCanOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(EM_FunctionType.Btn_FaceBook);
            if (isCanOpen)
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.AlertMainUIBtnList, new object[] { m_BtnFacebook.gameObject.transform.position, EM_FunctionType.Btn_FaceBook });
        }

        /// <summary>
        /// Checks the FBLive function id directly, with no tip on failure. It then starts or stops
        /// the live stream depending on the model's current state.
        /// </summary>
        private void OnClickOnLive()
        {
            // F_IsFunctionIdOpen gives no tip, so a closed function makes the click do nothing
            // visible.
            bool isCanOpen = FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.FBLive);
            if (isCanOpen)
            {
                // Without the live feature on the device, the system message is shown and nothing
                // else happens.
                if (!PhoneHelper.GetInstance().F_IsHaveFBLive())
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(9100000).q_system_message);
                    return;
                }
                // The player id and server id go to the start call as strings.
                if (!ActivityMgr.GetInstance().V_Model.V_IsOnlive)
                {
                    PhoneHelper.GetInstance().F_StartFBLive(BattleMgr.GetInstance().V_UserModel.V_ID.ToString(), BattleMgr.GetInstance().V_UserModel.V_ServerId.ToString());
                }
                else
                {
                    PhoneHelper.GetInstance().F_StopFBLive();
                }
            }
        }

        /// <summary>
        /// Opens the national day window only when its check passes.
        /// </summary>
        private void OnClickHolidayHai()
        {
            bool isCanOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(EM_FunctionType.BtnNationalDayActivity);
            if (isCanOpen)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinNationalDay);
            }
        }

        /// <summary>
        /// Opens a web view at the URL from the global config entry 2502.
        /// </summary>
        private void OnClickChristmasEntrance()
        {
            CGlobal tempGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(2502);
            // A missing entry or an empty value makes the click do nothing.
            if (tempGlobal != null && !string.IsNullOrEmpty(tempGlobal.q_string_value))
            {
                PhoneHelper.GetInstance().F_ShowWebView(tempGlobal.q_string_value, "1");
            }
        }
    }

}
