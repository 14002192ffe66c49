/*
 * Drives a prayer window with two paid actions, one granting money and one granting experience.
 * Start wires both buttons and asks the network layer for prayer info; the reply comes back
 * through F_RefreshPrayInfo, which stores it with the local tick it arrived at and then redraws.
 * The money prayer has a cooldown counted from that tick. While it runs, a repeating timer
 * refreshes a countdown label and the button shows its paid look; at zero the timer is removed and
 * the button shows its free look. Clicks send the request directly, or go through a gold check and
 * a confirmation tip whose callback sends it. F_OnPrayResult then plays a short effect.
 */
using Core.Panel;
namespace MU.UI
{
    using MU.Bag;
    using MU.Common;
    using MU.Data.Config;
    using MU.Data.Net;
    using MU.Define;
    using MU.Manager;
    using MU.Scence.Battle;
    using MU.Scence.Battle.Model;
    using MU.Tool;
    using System;
    using UnityEngine;

    public class WinPray : Core.Panel.BaseWindow
    {
        [SerializeField]
        private UILabel m_CanGetMoneyOneTimeTxt;
        [SerializeField]
        private UILabel m_PrayMoneyRestTimeTxt;
        [SerializeField]
        private UILabel m_PrayMoneyCostOneTimeTxt;
        [SerializeField]
        private UILabel m_prayMoneyCue;            //祈祷金币次数提示消耗
        [SerializeField]
        private UISprite m_sp_freePra;             //祈祷金币免费
        [SerializeField]
        private GameObject m_prayMoneyShowGo;      //祈祷金币显示容器
        [SerializeField]
        private UILabel m_CanGetMoneyOneTimeTxtRight;
        [SerializeField]
        private UILabel m_CanGetMoneyOneTimeTxtLeft;
        [SerializeField]
        private UILabel m_FreeMoneyBtnText;
        [SerializeField]
        private UILabel m_PrayMoneyBtnText;
        [SerializeField]
        private UILabel m_CanGetExpOneTimeTxt;
        [SerializeField]
        private UILabel m_PrayExpRestTimeTxt;
        [SerializeField]
        private UILabel m_PrayExpCostOneTimeTxt;
        [SerializeField]
        private UILabel m_CanGetExpOneTimeTxtRight;
        [SerializeField]
        private UILabel m_CanGetExpOneTimeTxtLeft;
        [SerializeField]
        private UIButton m_PrayMoneyBtn;
        [SerializeField]
        private UIButton m_PrayExpBtn;
        [SerializeField]
        private GameObject m_PrayMoneyCostobj;
        [SerializeField]
        private GameObject m_PrayExpCostobj;
        [SerializeField]
        private UILabel m_prayExpCue; //祈祷经验次数提示消耗
        [SerializeField]
        private UILabel m_cdtips;
        [SerializeField]
        private GameObject m_moneyEffect;
        [SerializeField]
        private GameObject m_expEffect;
        [SerializeField]
        private Transform m_panelLeft;
        [SerializeField]
        private Transform m_panelRight;
        [SerializeField]
        private UISprite m_money_btnBg;   //金钱占卜按钮
        [SerializeField]
        private UILabel m_money_btntxt;   //金钱占卜按钮文本
        [SerializeField]
        private UISprite m_exp_btnBg;     //经验祈祷按钮
        [SerializeField]
        private UISprite m_exp_EnablebtnBg;//经验祈祷按钮(次数用光后显示的)

        /// <summary>
        /// Latest prayer info from the server. It stays null until F_RefreshPrayInfo first runs,
        /// and both click handlers and UpdateShowByPrayInfo return early while it is null.
        /// </summary>
        private PrayInfo m_PrayInfo;
        /// <summary>
        /// Local DateTime ticks at which m_PrayInfo arrived. F_GetCdTick subtracts the time elapsed
        /// since then from the cooldown the server reported, so the countdown advances without new
        /// server messages.
        /// </summary>
        private long m_GetPrayTick;
        /// <summary>
        /// Handle of the repeating countdown timer, where 0 means none is registered.
        /// F_RefreshCdTips checks it so that it never registers a second timer, and both it and
        /// OnDestroy reset it to 0 after deleting the timer.
        /// </summary>
        private uint timerid = 0;

        public WinPray()
            : base()
        {
        }

        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_PrayMoneyBtn.onClick, new EventDelegate.Callback(OnPrayMoneyClick));
            EventDelegate.Add(m_PrayExpBtn.onClick, new EventDelegate.Callback(OnPrayExpClick));

            // The request goes out after the click handlers are added. Until the reply is passed
            // in through F_RefreshPrayInfo, the labels keep their initial contents and clicks are
            // ignored.
            BattleMgr.GetInstance().V_PrayNetLogic.F_ReqPrayInfo();
        }

        protected override void OnDestroy()
        {
            // Removes the countdown timer so it cannot call F_RefreshCdTips on a destroyed window.
            if (0 != timerid)
            {
                Core.Timer.TimerHeap.DelTimer(timerid);
                timerid = 0;
            }
            base.OnDestroy();
        }
        public override void F_OnCloseToDo()
        {
            // On close, restores the main UI anchors that F_CheckCanOpen hid when the window
            // opened.
            MainUIView mainUI = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (null != mainUI)
            {
                mainUI.F_ShowAllAnchor();

                int greenmapid = Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(73).q_int_value;
                // On the listed map ids, and on the id read from global config entry 73, the
                // left-center anchor is hidden again right after all anchors are shown.
                if (SceneMgr.GetInstance().V_CurrentMapId == 200028 ||
                    SceneMgr.GetInstance().V_CurrentMapId == 200029 ||
                    SceneMgr.GetInstance().V_CurrentMapId == 200030 ||
                    SceneMgr.GetInstance().V_CurrentMapId == 200040 ||
                    SceneMgr.GetInstance().V_CurrentMapId == 200042 ||
                    SceneMgr.GetInstance().V_CurrentMapId == 200048
                    || SceneMgr.GetInstance().V_CurrentMapId == greenmapid)
                {
                    GameObject.Find("LeftCenter_ui").gameObject.SetActive(false);
                }
            }
            base.F_OnCloseToDo();
        }
        public override bool F_CheckCanOpen()
        {
            MainUIView mainUI = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (null != mainUI)
            {
                // Opening is refused only when the main UI exists and its left-center anchor is
                // hidden. Otherwise F_HideAllAnchor is called with the experience-bar anchor type
                // before opening. With no main UI the window opens without touching anchors.
                if (mainUI.F_IsAnchorShow(EM_MainUIAnchorType.LeftCenter_pos))
                {
                    mainUI.F_HideAllAnchor(EM_MainUIAnchorType.expBar_pos);
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        private void OnPrayMoneyClick()
        {
            if (null == m_PrayInfo)
            {
                return;
            }

            // A positive remaining cooldown means the prayer is not free. The player must then
            // have enough gold for prayGoldCost; if not, the buy-gold panel opens with an empty
            // callback and nothing is sent.
            if (F_GetCdTick() > 0)//弹出购买提示
            {
                int CostDesType = 19;
                if (!BagMgr.GetInstance().V_BagModel.F_ChechGoldEnough(m_PrayInfo.prayGoldCost))
                {
                    UIManager.GetInstance().F_ShowBuyGoldPanel(delegate(EM_AlertType type, object[] para)
                    {
                    }, false);
                    return;
                }
                else//钻石够 弹出购买提示
                {
                    // The confirmation tip calls OnPrayMoneyDone on confirm, which sends the same
                    // request as the free path below. The value 19 is passed as the cost
                    // description type, the same value OnPrayExpClick uses.
                    DiamondTip.OnDiamondTipShow(OnPrayMoneyDone, 0, string.Empty, m_PrayInfo.prayGoldCost, 0, CostDesType, EM_Property.GOLD, false, false);
                    return;
                }
            }
            // Reached only once the cooldown has run out, so the request is sent with no gold
            // check and no confirmation.
            VersionManager.AddImportantEvent(ImportantEvent.Pray);
            BattleMgr.GetInstance().V_PrayNetLogic.F_ReqPray(EM_PrayType.PrayMoney);
        }
        private void OnPrayMoneyDone()
        {
            VersionManager.AddImportantEvent(ImportantEvent.Pray);
            BattleMgr.GetInstance().V_PrayNetLogic.F_ReqPray(EM_PrayType.PrayMoney);
        }
        /// <summary>
        /// The experience prayer has no free path: every click goes through the gold check and the
        /// confirmation tip, and OnPrayExpDone sends the request.
        /// </summary>
        private void OnPrayExpClick()
        {
            int CostDesType = 19;
            if (null == m_PrayInfo)
            {
                return;
            }
            if (!BagMgr.GetInstance().V_BagModel.F_ChechGoldEnough(m_PrayInfo.prayExpCost))
            {
                UIManager.GetInstance().F_ShowBuyGoldPanel(delegate(EM_AlertType Type, object[] para)
                {
                }, false);
                return;
            }
            else//钻石够 弹出购买提示
            {
                DiamondTip.OnDiamondTipShow(OnPrayExpDone, 0, string.Empty, m_PrayInfo.prayExpCost, 0, CostDesType, EM_Property.GOLD, false, false);
                return;
            }
        }

        private void OnPrayExpDone()
        {
            VersionManager.AddImportantEvent(ImportantEvent.Pray);
            BattleMgr.GetInstance().V_PrayNetLogic.F_ReqPray(EM_PrayType.PrayExp);
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinPray;
        }

        public void F_RefreshPrayInfo(PrayInfo pInfo)
        {
            // The arrival tick is recorded before the redraw because UpdateShowByPrayInfo starts
            // the countdown from it.
            m_PrayInfo = pInfo;

            m_GetPrayTick = System.DateTime.Now.Ticks;

            UpdateShowByPrayInfo();
        }
        /// <summary>
        /// Runs both from UpdateShowByPrayInfo and as the timer callback. At zero or below it stops
        /// the timer, switches the money button to its free look and clears the label. Otherwise it
        /// writes the remaining time, shows the paid look and registers a timer only if none
        /// exists. Example: a prayGoldCd of 65 received 5 seconds ago leaves 60, so the timer keeps
        /// running.
        /// </summary>
        private void F_RefreshCdTips()
        {
            if (F_GetCdTick() <= 0)//关掉定时器
            {
                if (0 != timerid)
                {
                    Core.Timer.TimerHeap.DelTimer(timerid);
                    timerid = 0;
                }
                FreshMoneyPrayState(true);
                m_cdtips.text = string.Empty;
            }
            else
            {
                string strRemainTime = MU.Common.Util.RoudTiemTextForSecs(F_GetCdTick());
                m_cdtips.text = string.Format(Localization.Get("Pay_Gold_CdTips"), strRemainTime);
                FreshMoneyPrayState(false);
                if (0 == timerid)
                {
                    // Registered once here. It keeps calling this method until the cooldown ends
                    // and the branch above deletes it.
                    timerid = Core.Timer.TimerHeap.AddTimer(0, 1000, F_RefreshCdTips);
                }
            }
        }

        private int F_GetCdTick()
        {
            // Remaining seconds are prayGoldCd minus the seconds elapsed since m_GetPrayTick,
            // truncated toward zero by the int cast. Example: a cooldown of 120 with 30.7 seconds
            // elapsed gives 89.3, which becomes 89. The value goes negative after the cooldown,
            // and callers only compare it with 0.
            int cdSecond = (int)(m_PrayInfo.prayGoldCd - new System.TimeSpan(System.DateTime.Now.Ticks - m_GetPrayTick).TotalSeconds);
            return cdSecond;
        }

        private void FreshMoneyPrayState(bool isFree)
        {
            // The free look hides the cost object and the VIP cue, and shows the free marker and
            // free button text.
            if (isFree)
            {
                NGUITools.SetActive(m_PrayMoneyCostobj, false);
                m_money_btnBg.spriteName = "tongyong_0115";
                m_FreeMoneyBtnText.gameObject.SetActive(true);
                m_PrayMoneyBtnText.gameObject.SetActive(false);
                NGUITools.SetActive(m_prayMoneyCue.gameObject, false);
                m_prayMoneyCue.text = Localization.Get("Pray_FreeGold");
                m_prayMoneyShowGo.SetActive(false);
                m_sp_freePra.gameObject.SetActive(true);
                m_money_btntxt.text = Localization.Get("Pray_FreeGold");    //显示免费显示的文本
            }
            else
            {
                // In the paid look the button is disabled when no money prayers remain.
                m_PrayMoneyBtn.enabled = m_PrayInfo.prayGoldRemainTimes <= 0 ? false : true;
                if (m_PrayInfo.prayGoldRemainTimes > 0)
                {
                    NGUITools.SetActive(m_PrayMoneyCostobj, true);
                    NGUITools.SetActive(m_prayMoneyCue.gameObject, false);
                    m_money_btnBg.spriteName = "tongyong_0116";
                }
                else//vip提示消耗
                {
                    // With no prayers left the button gets another sprite, and the cue states how
                    // many more prayers a VIP level adds. The cue switches to a different message
                    // when the player has an active, unexpired VIP.
                    m_money_btnBg.spriteName = "tongyong_0117";                    //置灰
                    VipModel VipModel = BattleMgr.GetInstance().V_VipNetLogic.V_Model;
                    int OpenVipLv = 0;
                    int more = VipModel.F_GetAddPrayCountVip(out OpenVipLv, true);
                    m_prayMoneyCue.text = string.Format(Localization.Get("design_vip_desc47"), more, OpenVipLv);
                    if (VipModel.F_IsOpenVip() && !VipModel.F_IsVipOverdue())
                    {
                        m_prayMoneyCue.text = Localization.Get("design_vip_desc46");
                    }
                    // The cue replaces the cost display only when F_GetAddPrayCountVip reports a
                    // VIP level above 0 through its out parameter; otherwise the cost stays
                    // visible.
                    if (OpenVipLv > 0)
                    {
                        NGUITools.SetActive(m_PrayMoneyCostobj, false);
                        NGUITools.SetActive(m_prayMoneyCue.gameObject, true);
                    }
                    else
                    {

                        NGUITools.SetActive(m_PrayMoneyCostobj, true);
                        NGUITools.SetActive(m_prayMoneyCue.gameObject, false);
                    }
                }
                m_prayMoneyShowGo.SetActive(true);
                m_sp_freePra.gameObject.SetActive(false);
                m_money_btntxt.text = Localization.Get("Pray_Gold"); //收费显示的文本 
                m_FreeMoneyBtnText.gameObject.SetActive(false);
                m_PrayMoneyBtnText.gameObject.SetActive(true);
            }
        }

        public void UpdateShowByPrayInfo()
        {
            if (null == m_PrayInfo)
            {
                return;
            }
            // Runs first so the money button's free or paid look is set before the remaining
            // fields are filled in.
            F_RefreshCdTips();
            #region 金钱
            // The VIP model's gold prayer count is the total shown after the slash. Example: 2
            // remaining of 5 renders as 2/5.
            int OpenVip = BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_GetGoldPrayCount();
            m_CanGetMoneyOneTimeTxt.text = m_PrayInfo.prayGold.ToString();
            m_PrayMoneyCostOneTimeTxt.text = m_PrayInfo.prayGoldCost.ToString();
            m_PrayMoneyRestTimeTxt.text = GetPrayLeftTime(m_PrayInfo.prayGoldRemainTimes, OpenVip);
            #endregion

            #region 经验
            OpenVip = BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_GetExpPrayCount();
            int OpenVipLv = 0;
            m_CanGetExpOneTimeTxt.text = m_PrayInfo.prayExp.ToString();
            m_PrayExpCostOneTimeTxt.text = m_PrayInfo.prayExpCost.ToString();
            m_PrayExpRestTimeTxt.text = GetPrayLeftTime(m_PrayInfo.prayExpRemainTimes, OpenVip);
            // Follows the paid money branch of FreshMoneyPrayState. The difference is that the
            // experience button swaps between two background objects instead of changing a sprite
            // name, and the cue's visibility comes directly from OpenVipLv > 0.
            if (m_PrayInfo.prayExpRemainTimes > 0)
            {
                NGUITools.SetActive(m_PrayExpCostobj, true);
                NGUITools.SetActive(m_prayExpCue.gameObject, false);
                m_exp_btnBg.gameObject.SetActive(true);
                m_exp_EnablebtnBg.gameObject.SetActive(false);
            }
            else
            {
                NGUITools.SetActive(m_PrayExpCostobj, false);
                VipModel VipModel = BattleMgr.GetInstance().V_VipNetLogic.V_Model;
                int more = VipModel.F_GetAddPrayCountVip(out OpenVipLv, false);
                m_prayExpCue.text = string.Format(Localization.Get("design_vip_desc47"), more, OpenVipLv);
                if (VipModel.F_IsOpenVip() && !VipModel.F_IsVipOverdue())
                {
                    m_prayExpCue.text = Localization.Get("design_vip_desc46");
                }
                NGUITools.SetActive(m_prayExpCue.gameObject, OpenVipLv > 0);
                m_exp_btnBg.gameObject.SetActive(false);
                m_exp_EnablebtnBg.gameObject.SetActive(true);
            }
            if (m_PrayInfo.prayExpRemainTimes <= 0)
            {
                m_PrayExpBtn.enabled = false;
            }
            else
            {
                m_PrayExpBtn.enabled = true;
            }
            #endregion
            //两个按钮都开放
            m_PrayMoneyBtn.enabled = true;

            // The four reward-amount labels rerun their anchor layout after their text has changed
            // above.
            m_CanGetMoneyOneTimeTxtRight.UpdateAnchors();
            m_CanGetMoneyOneTimeTxtLeft.UpdateAnchors();
            m_CanGetExpOneTimeTxtLeft.UpdateAnchors();
            m_CanGetExpOneTimeTxtRight.UpdateAnchors();
        }

        public void F_OnPrayResult(int type, bool isSuccessed)
        {
            if (isSuccessed)
            {
                // The type is compared with PrayMoney to choose both the effect prefab and the
                // parent panel; any other value plays the experience effect on the right panel. A
                // failed result does nothing here.
                GameObject prefab = (type == (int)EM_PrayType.PrayMoney) ? m_moneyEffect : m_expEffect;
                Transform panel = (type == (int)EM_PrayType.PrayMoney) ? m_panelLeft : m_panelRight;

                GameObject effectGo = Instantiate(prefab);
                // The instance goes on the UI layer and is placed under the chosen panel at a
                // fixed offset with unit scale. Every particle renderer gets render queue 4000,
                // and the instance is destroyed after 1.5 seconds.
                NGUITools.SetLayer(effectGo, LayerMask.NameToLayer("UI"));
                effectGo.transform.parent = panel;
                effectGo.transform.localPosition = new Vector3(8, 45, 0);
                effectGo.transform.localScale = Vector3.one;
                ParticleSystem[] particle_systems = effectGo.GetComponentsInChildren<ParticleSystem>();
                for (int k = 0; k < particle_systems.Length; k++)
                {
                    particle_systems[k].GetComponent<Renderer>().material.renderQueue = 4000;
                }
                Destroy(effectGo, 1.5f);
            }
        }

        private string GetPrayLeftTime(int curNum, int maxNum)
        {
            // A count of 0 wraps the current number in a color tag separate from the total; any
            // other count uses one color for the whole text. Example: 0 and 3 give
            // [f42200]0[-][fffffe]/3[-].
            if (curNum == 0)
            {
                return string.Format("[f42200]{0}[-][fffffe]/{1}[-]", curNum, maxNum);
            }
            else
            {
                return string.Format("[fffffe]{0}/{1}[-]", curNum, maxNum);
            }
        }
    }
}
