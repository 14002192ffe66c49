/*
 * Drives a row of function buttons on the main screen. At start it maps function types to button
 * objects and shows, locks or hides each one according to the function-open model. It also binds a
 * callback so a button disappears when its function closes. When functions open later, the
 * F_ShowOpenBtn overloads reveal the matching buttons, remove lock overlays, can add an open
 * effect that removes itself on the first click, and re-lay out the grid. The remaining public
 * methods are click handlers: each asks the function-open model whether its function is open
 * (which may show a tip) and then has UIManager open a window, sometimes on a chosen tab.
 */
using UnityEngine;
using Core.MVC;

using System.Collections.Generic;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.Define;
using MU.Entity;
using Core.Panel;
using MU.UI.Bag;
using MU.UI.Soul;
using MU.UI.Mail;
using MU.UI.Task;
using MU.UI.Guild;
using MU.Guild;
using MU.UI;

namespace MU.UI.Bag
{
    /// <summary>
    /// Buttons looked up by name must be children of m_Grid's transform, because every name lookup
    /// here calls FindChild on that transform.
    /// </summary>
    public class MainUIBtns : View
    {
        /// <summary>
        /// Horizontal step in local units for each preceding visible button in GetBtnLocalPos; two
        /// active buttons ahead of a button give it x = 2 * 91 = 182.
        /// </summary>
        const int m_WideSpace=91;

        /// <summary>
        /// These child names are used both to create overlays and to find them again, so finding an
        /// existing child doubles as the guard against adding a second effect or lock to one
        /// button.
        /// </summary>
        const string m_btnOpenEffectName = "btn_effect";
        const string m_btnLockName = "Lock";

        [SerializeField]UIGrid m_Grid;
        [SerializeField]GameObject m_EudemonBtnObj;
        [SerializeField]GameObject m_HorseBtnObj;
        [SerializeField]GameObject m_GuildBtnObj;
        [SerializeField]GameObject m_StrengthBtnObj;
        [SerializeField]GameObject m_RuneBtnObj;
        [SerializeField]GameObject m_DragonBtnObj;
        [SerializeField]GameObject m_TotemBtnObj;
        /// <summary>
        /// Prefab cloned under a button when it opens; the clone is renamed to m_btnOpenEffectName.
        /// </summary>
        [SerializeField]GameObject m_BtnOpenEffectSource;
        /// <summary>
        /// Prefab cloned as a lock overlay under a button whose function is closed but still
        /// visible.
        /// </summary>
        [SerializeField]GameObject m_LockSp;

        [SerializeField]UIToggle   m_togButton;
        /// <summary>
        /// Built only in InitFunctionBtns, so it is null until Start runs;
        /// F_ShowOpenBtn(EM_QFunction) checks for that.
        /// </summary>
        Dictionary<EM_FunctionType,GameObject> m_FunctonBtns;
        /// <summary>
        /// Static and shared by every instance, so only the first Start that runs sends the
        /// unclaimed achievement reward request.
        /// </summary>
        private static bool m_ReqAchieveUnClaimedReward = false;
        /// <summary>
        /// 初始化
        /// </summary>
        void Start()
        {
            // The button map and each button's active state are set up here, before the Reposition
            // call at the end of Start.
            InitFunctionBtns();

            Init(FunctionOpenMgr.GetInstance().V_Model);
            if (!m_ReqAchieveUnClaimedReward)
            {
                AchievementMgr.GetInstance().V_NetLogic.F_ReqUnClaimedReward();
                m_ReqAchieveUnClaimedReward = true;
            }
            // Unlike the achievement request, fashion data is requested on every Start.
            FashionMgr.GetInstance().Logic.ReqFashionData();

            // Lays out the grid only after every mapped button has its final active state.
            m_Grid.Reposition();
        }
        void OnEnable()
        {
            // Re-lays out the grid each time the view is enabled, because buttons may have been
            // shown or hidden while it was inactive.
            m_Grid.Reposition();
        }
        void InitFunctionBtns()
        {
            // Only these seven types get entries, and OnFunctionClose is bound only for these
            // keys, so its dictionary index always finds a button.
            m_FunctonBtns = new Dictionary<EM_FunctionType, GameObject>() { 
                {EM_FunctionType.Btn_Eudemon,   m_EudemonBtnObj},
                {EM_FunctionType.Btn_ZhanMeng,  m_GuildBtnObj},
                {EM_FunctionType.Btn_Equipmake, m_StrengthBtnObj},
                {EM_FunctionType.Btn_Rune,      m_RuneBtnObj},
                {EM_FunctionType.Btn_Totem,     m_TotemBtnObj},
                {EM_FunctionType.Btn_Dragon,    m_DragonBtnObj},
				{EM_FunctionType.Btn_Horse,		m_HorseBtnObj},
            };

            foreach (var item in m_FunctonBtns)
            {
                // Each button ends up in one of three states. If the function is open, it is
                // shown. If the function is closed but has an active config with non-zero
                // q_visible, it is shown with a lock overlay. Otherwise it is hidden.
                bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(item.Key);
                if (isOpen)
                {
                    if (item.Key == EM_FunctionType.Btn_ZhanMeng)
                    {
                        // For the Btn_ZhanMeng button, the guild model refreshes its point state
                        // before the button becomes visible.
                        GuildMgr.GetInstance().v_model.F_RefeshPoint();
                    }
                    item.Value.SetActive(isOpen);
                }
                else 
                {
                    CActive active = FunctionOpenMgr.GetInstance().V_Model.F_GetActiveByFuncPage(item.Key);
                    if (active != null&&active.q_visible!=0)
                    {
                        item.Value.SetActive(true);
                        SetBtnOpenLock(item.Value.transform);
                    }
                    else
                    {
                        item.Value.SetActive(false);
                    }
                }

                // Registers OnFunctionClose with the base View for this key; the handler reads the
                // function type from args[0].
                BindModel(item.Key, OnFunctionClose);   
            }
        }

        /// <summary>
        /// Does nothing while the function is still open. Once it is closed, the button is hidden
        /// unless an active config exists with non-zero q_visible, in which case the button is left
        /// as it is.
        /// </summary>
        void OnFunctionClose(params object[] args)
        {
            // args[0] is unboxed as int and then converted, so the caller must pass an int or an
            // int-based enum value.
            EM_FunctionType type = (EM_FunctionType)(int)args[0];

            bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(type);
            if (!isOpen)
            {
                CActive active = FunctionOpenMgr.GetInstance().V_Model.F_GetActiveByFuncPage(type);
                if (active != null) 
                {
                    if(active.q_visible == 0)
                        m_FunctonBtns[type].SetActive(false);
                }
                else
                    m_FunctonBtns[type].SetActive(false);
            }            
        }

        /// <summary>
        /// Computes a button's slot by counting active grid children whose configured q_order is
        /// lower than its own. With orders 1, 2 and 3, where 1 and 3 are active, the button of
        /// order 2 gets times = 1 and x = 91. go.name must be a key in the config dictionary, or
        /// the index throws KeyNotFoundException.
        /// </summary>
        Vector3 GetBtnLocalPos(GameObject go)
        {
            Dictionary<string, CButtonSort> dict = DBMgr.GetInstance().V_MainUIButtonConfigDB.F_GetBottomBtnInfo();

            int order = dict[go.name].q_order;
            int times = 0;
            foreach (var item in dict)
            {
                Transform tran = m_Grid.transform.FindChild(item.Key);
                // Config entries with no grid child of that name, inactive children and the button
                // itself are not counted.
                if (tran != null && tran.gameObject.activeSelf && item.Key != go.name
                    && item.Value.q_order < order)
                {
                    ++times; 
                }
            }

            return new Vector3(m_WideSpace * times, 0, 0);
        }

        /// <summary>
        /// 设置打开特效
        /// </summary>
        /// <param name="tran"></param>
        void SetBtnOpenEffect(Transform tran)
        {
            // Adds an effect only to a transform that has a UIButton and no existing effect child,
            // so repeated calls stack neither effects nor click handlers.
            if(tran == null)
                return;
            UIButton btn = tran.GetComponent<UIButton>();

            var effect = tran.FindChild(m_btnOpenEffectName);
            if (btn != null && effect == null)
            {
                GameObject effectObj = GameObject.Instantiate(m_BtnOpenEffectSource);
                effectObj.transform.parent = btn.gameObject.transform;
                effectObj.transform.localPosition = Vector3.zero;
                effectObj.transform.localScale = Vector3.one;
                effectObj.name = m_btnOpenEffectName;
                // Makes sure the clone carries a UIEventListener, adding one when the prefab lacks
                // it.
                UIEventListener listener = effectObj.GetComponent<UIEventListener>();
                if (listener == null)
                    effectObj.AddComponent<UIEventListener>();

                // Subscribes HideBtnOpenEffect to this button's click, so the effect is removed on
                // the first click.
                EventDelegate.Add(btn.onClick, HideBtnOpenEffect);
            }
        }

        /// <summary>
        /// The handler receives no sender, so it treats the UI camera's current ray-hit object as
        /// the clicked button. It destroys that object's effect child and unsubscribes itself from
        /// that button's onClick, so it runs once per button.
        /// </summary>
        void HideBtnOpenEffect()
        {
            if (UICamera.GetRayHitObject() != null)
            {
                Transform effectTran = UICamera.GetRayHitObject().transform.FindChild(m_btnOpenEffectName);
                if (effectTran != null)
                {
                    Destroy(effectTran.gameObject);
                }

                UIButton btn = UICamera.GetRayHitObject().GetComponent<UIButton>();
                if (btn != null)
                {
                    EventDelegate.Remove(btn.onClick, HideBtnOpenEffect);
                }
            }
        }

        void SetBtnOpenLock(Transform tran)
        {
            if (tran == null)
                return;
            // Uses the same guard as the effect: a UIButton must be present and no Lock child may
            // exist yet.
            UIButton btn = tran.GetComponent<UIButton>();
            var effect = tran.FindChild(m_btnLockName);
            if (btn != null && effect == null)
            {
                GameObject lockObj = GameObject.Instantiate(m_LockSp);
                lockObj.transform.parent = btn.gameObject.transform;
                lockObj.transform.localPosition = Vector3.zero;
                lockObj.transform.localScale = Vector3.one;
                lockObj.name = m_btnLockName;
            }
        }

        /// <summary>
        /// Removes the lock overlay if one exists; a null transform or a missing lock is ignored.
        /// </summary>
        void HideBtnOpenLock(Transform tran) 
        {
            if (tran == null)
                return;

            Transform lockTran = tran.FindChild(m_btnLockName);
            if (lockTran != null)
            {
                Destroy(lockTran.gameObject);
            }
        }

        /// <summary>
        /// 显示已开启按钮
        /// </summary>
        /// <param name="btnNameArr"></param>
        public void F_ShowOpenBtn(List<string> btnNameArr)
        {
            // For each name, a child that exists but is inactive in the hierarchy is placed at its
            // computed slot, activated, and the grid is re-laid out.
            for (int i = 0; i < btnNameArr.Count; i++)
            {
                Transform t = m_Grid.transform.FindChild(btnNameArr[i]);
                if (t != null && !t.gameObject.activeInHierarchy)
                {
                    t.localPosition = GetBtnLocalPos(t.gameObject);
                    t.gameObject.SetActive(true);

                    m_Grid.Reposition();
                }

                // Runs for every name, including buttons that were already visible; both calls
                // return early when t is null.
                SetBtnOpenEffect(t);
                HideBtnOpenLock(t);
            }
        }

        /// <summary>
        /// 显示已开启按钮
        /// </summary>
        /// <param name="type"></param>
        public void F_ShowOpenBtn(EM_QFunction type)
        {
            bool anyBtnShown = false;

            // Gets the button types that this q-function opens. Types missing from the map are
            // skipped, and the Btn_ZhanMeng button refreshes guild points before it is shown.
            List<EM_FunctionType> btnTypeArr = FunctionOpenMgr.GetInstance().V_Model.F_GetOpenBtnType(type);

            for (int i = 0; i < btnTypeArr.Count; i++)
            {
                if (m_FunctonBtns != null && m_FunctonBtns.ContainsKey(btnTypeArr[i]))
                {
                    if (btnTypeArr[i] == EM_FunctionType.Btn_ZhanMeng)
                    {
                        GuildMgr.GetInstance().v_model.F_RefeshPoint();
                    }

                    m_FunctonBtns[btnTypeArr[i]].SetActive(true);

                    HideBtnOpenLock(m_FunctonBtns[btnTypeArr[i]].transform);

                    anyBtnShown = true;
                }
            }

            // Only when at least one button was shown does it disable any running SpringPosition
            // components under the grid, which stops their motion, and then re-lay out the grid.
            if (anyBtnShown)
            {
                SpringPosition[] aSpring = m_Grid.GetComponentsInChildren<SpringPosition>();
                if (aSpring != null && aSpring.Length > 0)
                {
                    for (int i = 0; i < aSpring.Length; i++)
                    {
                        if (aSpring[i].enabled)
                        {
                            aSpring[i].enabled = false;
                        }
                    }
                }

                m_Grid.Reposition();
            }
        }
        /// <summary>
        /// 按名字获取
        /// </summary>
        /// <param name="goName"></param>
        /// <returns></returns>
        public Transform F_GetBtnByName(string goName)
        {
            // Callers get the button already moved to its computed slot, or null when no child has
            // that name.
            Transform t = m_Grid.transform.FindChild(goName);

            if (t != null)
            {
                t.localPosition = GetBtnLocalPos(t.gameObject);
                return t;
            }

            return null;
        }

        #region 窗口
        public void F_ShowWinAchievement()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinAchievements);
        }
        public void F_ShowStarSoul()
        {
        }
        /// <summary>
        /// 拍卖
        /// </summary>
        void F_ShowAuction()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinAuction);
        }
        /// <summary>
        /// 显示技能书
        /// </summary>
        public void F_ShowSkillBook()
        {
            // Shared pattern of the handlers below: F_CheckMainUIBtnOpenAndShowTips decides, and
            // the window opens only when it returns true.
            bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(
                EM_FunctionType.Btn_Skill);

            if (isOpen)
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinSkillbook);
        }

        public void F_ShowFindTreasure()
        {
            bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(
                EM_FunctionType.Btn_FindTreasure);

            if (isOpen)
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinFindTreasure);
        }

        public void F_ShowSoulEquip()
        {
            bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(
                EM_FunctionType.Btn_SoulEquip);

            if (isOpen)
            {
                // The callback receives the opened panel; the as-cast leaves the tab untouched if
                // the panel is not a WinSoulEquip.
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinSoulEquip, false, panel =>
                {
                    WinSoulEquip soulEquip = panel as WinSoulEquip;
                    if (soulEquip != null)
                    {
                        soulEquip.F_ShowIndexTab((int)EM_SoulEquipTap.SoulEquipType);
                    }
                }
                ); 
            }

        }
        /// <summary>
        /// 显示角色界面
        /// </summary>
        public void F_ShowPlayerView()
        {
            bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(
                EM_FunctionType.Btn_Player);

            if (isOpen)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinRole);

                // After the role window opens, the main add-point guide is hidden.
                GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.MainAddPoint);
            }
        }

        public void F_ShowTask()
        {
            // Finds the scene object named taskView on every call and switches its WinTaskView to
            // the main task tab.
            GameObject go = GameObject.Find("taskView");
            WinTaskView winTask = go.GetComponent<WinTaskView>();
            winTask.F_ShowIndexTab((int)EM_TaskTap.MainTask);
        }
        /// <summary>
        /// 铸造
        /// </summary>
        public void F_ShowEquipMake()
        {
            bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(
                EM_FunctionType.Btn_Equipmake);

            if(isOpen)
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinEquipMake);
        }

        public void F_ShowPrayPanel()
        {
            bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(
                EM_FunctionType.Btn_Pray);

            if (isOpen)
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinPray);
        }
        /// <summary>
        /// 合成
        /// </summary>
        public void F_ShowCompoundPanel()
        {
            bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(
                EM_FunctionType.Btn_Compound);

            if (isOpen)
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinCompound);
        }

        void F_ShowArtifactPanel()
        {
            // Gated by the player's LEVEL property against global config entry 221 instead of the
            // function-open model. The window opens when level >= that value; otherwise nothing
            // happens.
            User user = BattleMgr.GetInstance().V_UserModel;
            long level = user.F_GetProperty(EM_Property.LEVEL);
            int limitLevel = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(221).q_int_value;

            if (level >= limitLevel)
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinArtifact);
        }

        public void F_ShowEudemonPanel()
        {
            bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(
                EM_FunctionType.Btn_Eudemon);
            if (isOpen)
            {

                // The Eudemon_Get guide is hidden before the window opens.
                GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.Eudemon_Get);

                UIManager.GetInstance().F_ShowWin(EM_WinType.WinEudemon);
            }
        }
        /// <summary>
        /// 显示战盟面板
        /// </summary>
        public void F_ShowGuild()
        {
            bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(
                EM_FunctionType.Btn_ZhanMeng);

            if (isOpen)
            {
                //主城战盟按钮不会有小圆点tips了
                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.OpenGuildTask, "false");

                // Selects the first guild tab whose icon tip state is true, checked in the order
                // Build, Info, Join, Fight, Alliance. If none is true, no tab is selected here.
                UIManager.GetInstance().F_ShowWin(EM_WinType.Guild, false, view =>
                {
                    WinGuildView guild = (WinGuildView)view;
                    FunctionOpenModel model = FunctionOpenMgr.GetInstance().V_Model;
                    if (model.F_GetIconTipState(EM_FunctionType.Guild_Build))
                    {
                        guild.F_ShowIndexTab((int)EM_GuildTab.BUILD);
                    }
                    else if (model.F_GetIconTipState(EM_FunctionType.Guild_Info))
                    {
                        guild.F_ShowIndexTab((int)EM_GuildTab.INFO);
                    }
                    else if (model.F_GetIconTipState(EM_FunctionType.Guild_Join))
                    {
                        guild.F_ShowIndexTab((int)EM_GuildTab.JOIN);
                    }
                    else if (model.F_GetIconTipState(EM_FunctionType.Guild_Fight))
                    {
                        guild.F_ShowIndexTab((int)EM_GuildTab.FIGHT);
                    }
                    else if (model.F_GetIconTipState(EM_FunctionType.Guild_Alliance))
                    {
                        guild.F_ShowIndexTab((int)EM_GuildTab.ALLIANCE_EXPLODE);
                    }
                });
            }
        }

        /// <summary>
        /// 显示符文界面
        /// </summary>
        public void F_ShowRuneWin()
        {
            bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(
                EM_FunctionType.Btn_Rune);

            if (isOpen)
            {
                // The rune button guide is hidden before the rune window opens.
                GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.Rune_RuneBtn);

                UIManager.GetInstance().F_ShowWin(EM_WinType.WinRune);
            }
        }

        /// <summary>
        /// 显示图腾界面
        /// </summary>
        public void F_ShowTotemWin()
        {
            bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(
               EM_FunctionType.Btn_Totem);

            if (isOpen)
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinTotem);
        }

        /// <summary>
        /// 显示邮件
        /// </summary>
        public void F_ShowMailWin()
        {
            bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(
              EM_FunctionType.Btn_Player);

            if (isOpen)
            {
                // Opens the mail window when the Btn_Player check passes, then selects the InBox
                // tab through the callback.
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinMail, false,
                    view =>
                    {
                        //默认选择系统邮件标签
                        view.F_ShowIndexTab((int)EM_MailTab.InBox);
                    }
                );
            }
        }

        /// <summary>
        /// 系统设置
        /// </summary>
        public void F_ShowSystemSettingWin()
        {
            bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(
             EM_FunctionType.Btn_System);

            if (isOpen)
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinSystemSet);
        }

        public void F_ShowDragonWin()
        {
            bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(
            EM_FunctionType.Btn_Dragon);

            if (isOpen)
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinDragon, false, v => { });
        }

		public void F_ShowHorseWin()
		{
			bool isOpen = FunctionOpenMgr.GetInstance().V_Model.F_CheckMainUIBtnOpenAndShowTips(
			EM_FunctionType.Btn_Horse);
			
			if (isOpen)
			{
				UIManager.GetInstance().F_ShowWin(EM_WinType.WinHorse );
			}
		}
        #endregion

        public void OnTweenFinish()
        {
        }
    }
}
