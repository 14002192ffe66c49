/*
 * Shows the player's mounts as a grid with one entry per layer, and lets the player pick a layer,
 * unlock it with an item, set it as the ridden look, and feed it food for experience. Feeding can
 * be a single tap, a long press or a timed auto-feed. SetCurSelectHorse fills the
 * m_curSelectHorse* fields, and every display setter, button handler and feeding routine reads
 * them, so Refresh always runs it first. During long-press and auto-feed the panel predicts
 * experience and item counts locally through RefreshExp, and it ignores bag and upgrade events
 * until feeding stops. InitItem must run for the selected layer before feeding, because it
 * supplies the food config and its experience value.
 */
using MU.Base.DB;
using MU.Bag;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.GameResDownLoad.Model;
using MU.Tool;
using MU.UI.Base;
using MU.UI.HorseSkill;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Core.Asset;
using Core.MVC;
using Core.Panel;
using Core.Timer;
using MU.Scence.Battle;

namespace MU.UI.Horse
{
    /// <summary>
    /// Holds the state of one selected layer at a time. Selecting another layer stops any feeding
    /// in progress and rebuilds the whole view.
    /// </summary>
    public class PanelHorseGuise : Core.Panel.BaseTabPanel
    {
        #region 面板UI
        [SerializeField]
        private UISprite m_sprite_name;
        [SerializeField]
        private GameObject m_qualityDescObj;    //品阶描述
        [SerializeField]
        private UILabel m_layerTxt;
        [SerializeField]
        private HorseAttibuteView m_HorseAttibuteView; //初始属性和加成属性
        [SerializeField]
        private GameObject m_goUnlockItem;
        [SerializeField]
        private UILabel m_txt_UnlockCondition;
        [SerializeField]
        private UILabel m_txt_unlockNum;
        [SerializeField]
        private UILabel m_txt_consumeNum;
        [SerializeField]
        private UILabel m_txt_consumeName;
        [SerializeField]
        private UILabel m_txt_evoCurLev;
        [SerializeField]
        private UIEventTrigger m_btn_Feed;
        [SerializeField]
        private UIButton m_btn_autoFeed;
        [SerializeField]
        private UIButton m_btn_consumeShowTip;
        [SerializeField]
        private UISprite m_sp_autoFeed;
        [SerializeField]
        private UISprite m_sp_Feed;
        [SerializeField]
        private UILabel m_txt_Feed;
        [SerializeField]
        private UIGrid m_grid_Btn;
        [SerializeField]
        private UITexture m_showTexture;

        /// <summary>
        /// Read from the user model in Start and read again on upgrade and unlock events. If it is
        /// null, Start returns before any layer state or button hookup happens.
        /// </summary>
        private CUserHorse m_horseInfo;
        /// <summary>
        /// Loaded mount model, renamed to its resource name so LoadHorseModel can skip a reload
        /// when the same model is requested again.
        /// </summary>
        private GameObject m_horseObj;
        [SerializeField]
        private ItemIconBase m_horseFeed;
        [SerializeField]
        private HorseUnlockItem m_horseUnlock;
        [SerializeField]
        private UILabel m_txt_EvoNote;
        [SerializeField]
        private MyUISlider m_slider_evo;
        [SerializeField]
        private HorseExpTips m_horseExpTip;
        [SerializeField]
        private GameObject m_LevUpEffect;
        [SerializeField]
        private UILabel m_txt_autoFeed;

        [SerializeField]
        private HoreseGuiseItem m_GuiseItem;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private UISprite m_sp_ChangeGuise;
        [SerializeField]
        private UIButton m_btn_ChangeGuise;
        [SerializeField]
        private UISprite m_sp_UnLock;
        [SerializeField]
        private UIButton m_btn_UnLock;
        [SerializeField]
        private UILabel m_AttShowText;
        [SerializeField]
        private UILabel m_UseItemText;
        [SerializeField]
        private UILabel m_UnLockText;
        [SerializeField]
        private UICenterOnChild m_CenterOnChild;
        [SerializeField]
        private ScrollItemList m_SkillScrollItemList;
        [SerializeField] private GameObject m_goLock;
        [SerializeField] private GameObject m_goUnlock;
        [SerializeField] private GameObject m_goExpSlider;

        [SerializeField] private UILabelExt m_scoreLabel1;
        [SerializeField] private UILabel m_scoreLabel2;

        /// <summary>
        /// Grid entries keyed by layer; Add throws if the layer list repeats a layer.
        /// </summary>
        private Dictionary<int, HoreseGuiseItem> horseGuiseDict = new Dictionary<int, HoreseGuiseItem>();

        /// <summary>
        /// Created on first use by InitSkillItem and cleared on later calls.
        /// </summary>
        private List<CBaseHorseSkill> m_learnSkillsList;

        /// <summary>
        /// Mirrors the auto-feed state and is set only by EnableFeedBtn. While true, bag and
        /// upgrade events are ignored so that they cannot overwrite the locally predicted counts.
        /// </summary>
        private bool m_isAutoFeed;
        /// <summary>
        /// Set once the first long-press tick feeds, and cleared on release; it blocks event
        /// updates the same way m_isAutoFeed does.
        /// </summary>
        private bool m_isPressFeed;
        #endregion

        #region 私有成员

        /// <summary>
        /// Serves as the slider animation time in SetExpSlider and as the auto-feed interval. It is
        /// recomputed from the layer when feeding starts and reset to 0 when feeding ends.
        /// </summary>
        [SerializeField] private float m_RepeateTime = 2f;
        /// <summary>
        /// Food config, fetched again only when the selected layer uses a different food id.
        /// </summary>
        private CItem m_item;

        /// <summary>
        /// Unlock item config, cached by id like m_item; SetBtnShow keeps the unlock button
        /// disabled while it is null.
        /// </summary>
        private CItem m_unLockItem;

        /// <summary>
        /// Auto-feed ticks taken so far in the current run; this count is sent with every auto-feed
        /// stop request.
        /// </summary>
        private int m_curAutoFeedCount;
        #region 直接提级

        /// <summary>
        /// Reused across model loads. The first load creates it through F_ShowNextTexture, and
        /// later loads pass it back to F_ShowCurTexture.
        /// </summary>
        private ShotByPerWithHorseCameraData cameraData;

        #endregion

        #region 喂养数据

        private int m_useItemExp; //喂养物的经验

        /// <summary>
        /// Built from the localized "Horse_AddExp" pattern and handed to m_horseExpTip on each
        /// predicted feed.
        /// </summary>
        private string m_useItemShowExpText; //喂养物经验的显示文本

        #endregion
        #endregion

        #region 成员函数
        #region 生命周期函数
        /// <summary>
        /// Wiring order matters. Refresh fills the selection state before InitItem and
        /// InitHorseItemPanel read it, and the config reads and button hookups come after the
        /// m_horseInfo null check, so a missing horse leaves the buttons unbound.
        /// </summary>
        void Start()
        {
            Init(BagMgr.GetInstance().V_BagModel);

            //绑定红点数据
            this.BindModel(EM_BagEventType.AddBagItem, OnChangeItemMessage);
            this.BindModel(EM_BagEventType.ChangeBagItem, OnChangeItemMessage);

            EventMgr.GetInstance().AddEventHandler(EM_PlayerEvent.HorseUpgradeResult.ToString(), OnHorseUpgradeResult);
            EventMgr.GetInstance().AddEventHandler(EM_PlayerEvent.HorseUnlock.ToString(), OnHorseUnlock);

            // The bag and player event handlers above are already registered, so they stay bound
            // even when this returns early.
            m_horseInfo = BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo() as CUserHorse;

            if(m_horseInfo == null)
            {
                return;
            }

            m_maxLayer = DBMgr.GetInstance().V_HouseConfigDB.F_GetHouseMaxType();

            UpdateLockAndUnlockVisable();

            // Passing -1 makes SetCurSelectHorse read the stored experience instead of a predicted
            // value, and true makes the slider jump to it.
            Refresh(m_horseInfo.V_HorseCurCfg, -1, true);

            InitItem();

            InitHorseItemPanel();

            // InitHorseItemPanel has already selected the ridden layer through OnChangeHorseShow,
            // so this load matches a model that is already current and does nothing.
            LoadHorseModel(m_curSelectHorseCfg.q_layer, m_curSelectHorseCfg.horse_id);

            // diamondCost is the gold compared against the player's GOLD property, and dividing
            // the gold by it gives the number of items gold can replace during auto-feed.
            diamondCost = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(201).q_int_value;
            var params2 = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(920).q_string_value;
            // Config 920 is read as two integers joined by '_'. For example "5_3" gives a layer
            // threshold of 5 and a level threshold of 3, and int.Parse throws if either part is
            // not a number.
            var split = params2.Split('_');
            horseLayerThreshold = int.Parse(split[0]);
            horseLvlThreshold = int.Parse(split[1]);
            EventDelegate.Add(m_btn_Feed.onPress, FeedPress);
            EventDelegate.Add(m_btn_Feed.onRelease, FeedRelese);
            EventDelegate.Add(m_btn_autoFeed.onClick, F_RequestAutoStageUp);
            EventDelegate.Add(m_btn_consumeShowTip.onClick, ConsumeShowTip);
            EventDelegate.Add(this.m_btn_ChangeGuise.onClick, OnChangeHorse);
            EventDelegate.Add(this.m_btn_UnLock.onClick, OnUnLockHorse);
        }

        /// <summary>
        /// Unbinds the same events Start bound. If an auto-feed timer is still running, it stops
        /// the timer and reports the tick count so the server can end the run.
        /// </summary>
        protected override void OnDestroy()
        {
            //解绑红点数据
            this.UnBindModel(EM_BagEventType.AddBagItem, OnChangeItemMessage);
            this.UnBindModel(EM_BagEventType.ChangeBagItem, OnChangeItemMessage);

            EventMgr.GetInstance().RemoveEventHandler(EM_PlayerEvent.HorseUpgradeResult.ToString(), OnHorseUpgradeResult);
            EventMgr.GetInstance().RemoveEventHandler(EM_PlayerEvent.HorseUnlock.ToString(), OnHorseUnlock);

            // Removes the render cameras created for the model preview before the model itself is
            // destroyed.
            ShotByPerWithHorse.GetInstance().F_DestroyAllCamera();

            if (m_horseObj)
            {
                Destroy(m_horseObj);
            }
            if (IsInvoking("Timer"))
            {
                CancelInvoke("Timer");
                EnableFeedBtn(true);
                BattleMgr.GetInstance().V_HorseNetLogic.F_RequestAutoHorseUpStop(m_curAutoFeedCount);
            }
            base.OnDestroy();
        }
        #endregion

        private int diamondCost;
        /// <summary>
        /// With horseLvlThreshold, sets where auto-feed switches from the three-choice reminder to
        /// the two-choice confirmation (see F_RequestAutoStageUp).
        /// </summary>
        private int horseLayerThreshold;
        private int horseLvlThreshold;
        private object[] obj;
        /// <summary>
        /// Tip item for the food, built on the first ConsumeShowTip call while a layer is unlocked.
        /// </summary>
        private CPackItem packItem;

        /// <summary>
        /// Tip item for the unlock item, built again whenever the unlock item id changes.
        /// </summary>
        private CPackItem m_unLockPackItem;

        /// <summary>
        /// True from FeedPress to FeedRelese. It stops a second press coroutine from starting and
        /// blocks auto-feed from starting during a press.
        /// </summary>
        private bool isPress;
        private int m_TotalFeedCount = 0;                   //长按喂食的总次数
        private float m_pressTime = 0;                      //长按喂食时间
        private int m_FeedCount = 0;                        //长按喂食次数
        /// <summary>
        /// Lets one auto-feed run spend gold without saving the preference. It is set by the alert
        /// answers, and F_HorseStartAuto reads it and then clears it.
        /// </summary>
        private bool UseDiamondOnly;
        /// <summary>
        /// Kept so FeedRelese can stop the long-press loop.
        /// </summary>
        private Coroutine m_pressCoroutine;
        #region 面板刷新

        /// <summary>
        /// Reads m_curSelectHorseIsUnLock, so it is only correct after SetCurSelectHorse has run
        /// for the current layer.
        /// </summary>
        private void UpdateLockAndUnlockVisable()
        {
            m_goUnlock.SetActive(m_curSelectHorseIsUnLock);
            m_goLock.SetActive(!m_curSelectHorseIsUnLock);
            m_goExpSlider.SetActive(m_curSelectHorseIsUnLock);
        }


        #region 刷新

        /// <summary>
        /// 刷新马的信息
        /// </summary>
        /// <param name="pHorse">马的配置</param>
        /// <param name="pCurExp">马的当前经验</param>
        /// <param name="isFirstRefresh">是刚进入界面刷新</param>
        private void Refresh(CHorse pHorse, int pCurExp = -1, bool isFirstRefresh = false)
        {
            SetCurSelectHorse(pHorse, pHorse.q_layer, pCurExp);

            //刷新当前坐骑数据层级
            F_SetHorseLayer(pHorse.q_level);
            SetHorseNameSprite(pHorse.q_layer);

            SetUnLockText();

            m_HorseAttibuteView.F_Refresh(pHorse, m_curSelectHorseIsUnLock);

            SetExpSlider(isFirstRefresh);

            SetUseItemNumber();

            SetBtnShow();

            SetScoreLabel();

            SetHorseItem();
        }

        #endregion
        #endregion

        private int m_autoFeedCount;

        #region 喂食坐骑

        private int m_maxLayer;
        /// <summary>
        /// InitItem always sets this to 1, so each feed tick uses one item.
        /// </summary>
        private int m_curSelectHorseNeedItemNum;        //需求喂养物数量
        private int m_curSelectHorseItemNum;            //当前喂养物数量

        private int m_curSelectHorseUnLockItemNum;      //当前解锁道具数量
        private int m_curSelectHorseUnLockNeedItemNum;  //当前解锁道具需求数量
        private int m_curSelectHorseMaxLevel;           //当前马最大等阶
        private int m_curSelectHorseUnLockLevel;        //当前马解锁需要等阶
        /// <summary>
        /// 玩家选中的马层级
        /// </summary>
        private int m_curSelectHorseLayer;
        /// <summary>
        /// 玩家选中的马等级
        /// </summary>
        private int m_curSelectHorseLevel;
        /// <summary>
        /// 玩家选中的马是否解锁
        /// </summary>
        private bool m_curSelectHorseIsUnLock;
        /// <summary>
        /// 玩家选中的马是否满级
        /// </summary>
        private bool m_curSelectHorseIsMaxLevel;
        /// <summary>
        /// 玩家当前马的经验值(服务器使用，客户端最好从这个经验中获取数据，进度条上一次经验为下一次，一次经验追加再显示
        /// </summary>
        private int m_curSelectHorseExp;
        /// <summary>
        /// 玩家选中坐骑的配置档
        /// </summary>
        private CHorse m_curSelectHorseCfg;
        /// <summary>
        /// 当前选中的index
        /// </summary>
        private int m_curSelectHorseItemIndex = -1;
        #endregion

        #region 服务器响应

        #endregion

        #region 切换马
        /// <summary>
        /// 设置玩家当前选中的马
        /// </summary>
        /// <param name="cqCHorseQuality">马的配置</param>
        /// <param name="pLayer">马的当前阶层</param>
        /// <param name="pCurExp">马的当前经验</param>
        private void SetCurSelectHorse(CHorse cqCHorseQuality, int pLayer, int pCurExp)
        {
            m_curSelectHorseCfg = cqCHorseQuality;

            //马数据
            m_curSelectHorseMaxLevel = DBMgr.GetInstance().V_HouseConfigDB.F_GetHouseMaxLev(pLayer); //当前马最大等阶
            m_curSelectHorseUnLockLevel = DBMgr.GetInstance().V_HouseConfigDB.F_GetUnLockLevel(pLayer); //当前马解锁需要等阶
            m_curSelectHorseIsMaxLevel = cqCHorseQuality.q_level >= m_curSelectHorseMaxLevel;  //马是否满阶
            m_curSelectHorseIsUnLock = m_horseInfo.F_IsUnLockHorse(pLayer);
            m_curSelectHorseLayer = pLayer;
            m_curSelectHorseLevel = cqCHorseQuality.q_level;
            if(pCurExp < 0)
            {
                m_curSelectHorseExp = m_horseInfo.F_GetCurHorseExp(pLayer);
            }
            else
            {
                m_curSelectHorseExp = !m_curSelectHorseIsMaxLevel ? pCurExp : 0;
            }
        }

        /// <summary>
        /// 坐骑
        /// </summary>
        private void InitHorseItemPanel()
        {
            List<int> list_layer = DBMgr.GetInstance().V_HouseConfigDB.F_GetAllHorseLayer();
            for(int i = 0; i < list_layer.Count; i++)
            {
                int curLayer = list_layer[i];
                int curLv = m_horseInfo.F_GetHorseLevel(curLayer);
                // For example, a level of 0 becomes 1 and a level of 4 stays 4.
                int curLvCount = curLv == 0 ? 1 : curLv;
                CHorse curHorseCfg  = DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(curLayer, curLvCount, 0, false);

                var go = GameObject.Instantiate(m_GuiseItem.gameObject);
                go.name = "horse" + curLayer;
                go.transform.parent = m_Grid.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                go.SetActive(true);

                var horseItem = go.GetComponent<HoreseGuiseItem>();
                horseGuiseDict.Add(curLayer, horseItem);

                var isUnLock = m_horseInfo.F_IsUnLockHorse(curLayer);
                horseItem.F_Init(curLayer, curHorseCfg, OnChangeHorseShow, isUnLock);
            }

            // The indexer throws if the ridden layer is not in the configured layer list.
            var curGuise = horseGuiseDict[m_horseInfo.V_HorseCurCfg.q_layer];
            curGuise.F_ShowRideIcon(true);
            // Centering is run later through TimerHeap, and the check below skips it if the panel
            // has been destroyed by then; the Unity null test on this covers a destroyed
            // component.
            TimerHeap.AddTimer(100, 0, () =>
            {
                if (this && this.gameObject != null)
                {
                    m_CenterOnChild.CenterOn(curGuise.gameObject.transform);
                }
            });

            OnChangeHorseShow(m_horseInfo.V_HorseCurCfg.q_layer);

            m_Grid.Reposition();
        }

        /// <summary>
        /// 初始化表现层
        /// </summary>
        private void SetHorseItem()
        {
            if (horseGuiseDict.ContainsKey(m_curSelectHorseLayer))
            {
                horseGuiseDict[m_curSelectHorseLayer].F_Refresh(m_curSelectHorseCfg, m_curSelectHorseIsUnLock);
            }
        }

        /// <summary>
        /// Stops any auto-feed run (reporting its tick count) and any long press before switching,
        /// because both work on m_curSelectHorseLayer and would otherwise carry over to the new
        /// layer. m_curSelectHorseItemIndex stores the layer key of the highlighted entry, not a
        /// list position.
        /// </summary>
        private void OnChangeHorseShow(int layer)
        {
            if (!horseGuiseDict.ContainsKey(layer))
            {
                return;
            }

            if (IsInvoking("Timer"))
            {
                CancelInvoke("Timer");
                EnableFeedBtn(true);
                BattleMgr.GetInstance().V_HorseNetLogic.F_RequestAutoHorseUpStop(m_curAutoFeedCount);
            }

            if (isPress)
            {
                FeedRelese();
            }
            var curGuise = horseGuiseDict[layer];
            if (m_curSelectHorseItemIndex != -1)
            {
                horseGuiseDict[m_curSelectHorseItemIndex].F_ChangeChooseBg(false);
            }

            m_curSelectHorseItemIndex = layer;
            curGuise.F_ChangeChooseBg(true);

            // Refreshes from the entry's config with the stored experience, so the slider jumps
            // instead of animating.
            Refresh(horseGuiseDict[layer].V_HorseInfo, -1, true);
            UpdateLockAndUnlockVisable();
            InitItem();
            InitSkillItem();
            SetBtnShow();
            SetScoreLabel();


            LoadHorseModel(m_curSelectHorseCfg.q_layer, m_curSelectHorseCfg.horse_id);
        }

        /// <summary>
        /// An unlocked layer shows its current fighting capacity. A locked layer shows the capacity
        /// of that layer's config at its maximum level, labeled with the second score text.
        /// </summary>
        private void SetScoreLabel()
        {
            if (m_curSelectHorseIsUnLock)
            {
                m_scoreLabel1.text = Localization.Get("design_horse_score1");
                m_scoreLabel2.text = m_curSelectHorseCfg.q_fighting_capacity.ToString();
            }
            else
            {
                m_scoreLabel1.text = Localization.Get("design_horse_score2");
                var cfg = DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(m_curSelectHorseLayer,
                    m_curSelectHorseMaxLevel, 0, false);
                m_scoreLabel2.text = cfg.q_fighting_capacity.ToString();
            }
        }


        #endregion

        #region 切换技能
        /// <summary>
        /// Rows whose index is past the skill list are left as they are.
        /// </summary>
        private void SkillItemLoadCallBack(GameObject go, int index)
        {
            HorseSkillPanelItem skillPanel = go.GetComponent<HorseSkillPanelItem>();
            //界面上技能表现层只有3个,所以最多只有3个技能
            if (m_learnSkillsList.Count > index)
            {
                skillPanel.F_Init(m_learnSkillsList[index]);
            }
        }

        /// <summary>
        /// Runs only for locked layers: it returns at once when the layer is unlocked, and the list
        /// keeps its previous contents. Skills come from the skill config for the layer, rows 0 to
        /// count-1 are reset with true, and any extra rows are reset with false before the list
        /// updates.
        /// </summary>
        private void InitSkillItem()
        {
            if (m_curSelectHorseIsUnLock)
            {
                return;
            }

            m_SkillScrollItemList.F_SetItemLoadCallBack(SkillItemLoadCallBack);

            var horseSkillDB = DBMgr.GetInstance().V_HorseSkillConfigDB;

            List<CHorseSkill> configList = horseSkillDB.F_GetHorseSkillList(m_curSelectHorseLayer);

            if (m_learnSkillsList == null)
            {
                m_learnSkillsList = new List<CBaseHorseSkill>();
            }
            else
            {
                m_learnSkillsList.Clear();
            }

            if (configList != null && configList.Count > 0)
            {
                for (int i = 0; i < configList.Count; ++i)
                {
                    var cSkill = new CBaseHorseSkill(configList[i]);
                    m_learnSkillsList.Add(cSkill);
                }
            }

            for (var i = 0; i < m_learnSkillsList.Count; i++)
            {
                m_SkillScrollItemList.F_ResetItem(i, true);
            }
            //现有的物体数量大于自己应清除的
            if (m_SkillScrollItemList.F_GetCount() > m_learnSkillsList.Count)
            {
                for (var i = m_learnSkillsList.Count; i < m_SkillScrollItemList.F_GetCount(); ++i)
                {
                    m_SkillScrollItemList.F_ResetItem(i, false);
                }
            }
            m_SkillScrollItemList.F_UpdateItemList();
        }

        /// <summary>
        /// Opens the skill tip window and, once the view exists, refreshes it from the
        /// HorseSkillPanelItem on the given object.
        /// </summary>
        public void F_ShowSkillTips(GameObject go)
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.HorseSkillTips, true, (view) =>
            {
                WinHorseSkillTips skillTips = view as WinHorseSkillTips;
                HorseSkillPanelItem skillPanel = go.GetComponent<HorseSkillPanelItem>();
                skillTips.F_Refresh(skillPanel);
            });
        }

        #endregion


        /// <summary>
        /// 初始化坐骑和喂养物的数据
        /// </summary>
        private void InitItem()
        {
            if (!m_curSelectHorseIsUnLock)
            {
                var split = m_curSelectHorseCfg.q_condition.Split('_');
                if (split != null && split.Length == 1)
                {
                    int lastLayer = m_curSelectHorseLayer - 1;
                    // Layer 1 has no previous layer, so the condition label keeps its earlier
                    // text.
                    if (lastLayer > 0)
                    {
                        var cfg = DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(lastLayer, 1, 0);
                        if (cfg != null)
                        {
                            m_txt_UnlockCondition.text = string.Format(Localization.Get("horse_PanelHorseGuise_desc6"), cfg.q_name);
                        }
                    }
                }
                else if (split != null && split.Length == 3)
                {
                    m_goUnlockItem.SetActive(true);
                    // For example "2_7_3" gives type 2, item 7 and a needed count of 3.
                    int type = int.Parse(split[0]);
                    int itemId = int.Parse(split[1]);
                    int needItemCount = int.Parse(split[2]);
                    if (type == 2)
                    {
                        var itemIdTemp = itemId;
                        // The item config is refetched only when the item id changes. The needed
                        // count is stored for every layer.
                        m_curSelectHorseUnLockNeedItemNum = needItemCount;
                        if (m_unLockItem == null || m_unLockItem.q_id != itemIdTemp)
                        {
                            m_unLockItem = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(itemIdTemp);
                        }
                        m_horseUnlock.F_Refresh(m_unLockItem);
                        m_curSelectHorseUnLockItemNum = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_unLockItem.q_id);
                        // Colors the count red when it is below the needed amount; "[ff0000]" and
                        // "[-]" are NGUI color tags.
                        m_txt_unlockNum.text = string.Format(m_curSelectHorseUnLockItemNum < m_curSelectHorseUnLockNeedItemNum ? "[ff0000]{0}/1[-]" : "[fffffe]{0}/1[-]",
                            m_curSelectHorseUnLockItemNum);

                        m_txt_UnlockCondition.text = Localization.Get("horse_PanelHorseGuise_desc7");
                    }
                }
                else
                {
                    m_goUnlockItem.SetActive(false);
                }
            }
            else
            {
                var itemId = m_curSelectHorseCfg.horse_item_id; //当前坐骑的食物id
                if (m_item == null || m_item.q_id != itemId)
                {
                    m_item = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(itemId);
                }
                m_horseFeed.F_Refresh(m_item);
                m_curSelectHorseItemNum = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_item.q_id);
                m_curSelectHorseNeedItemNum = 1;
                m_txt_consumeNum.text = string.Format(
                    m_curSelectHorseItemNum < m_curSelectHorseNeedItemNum ? "[ff0000]{0}/1[-]" : "[fffffe]{0}/1[-]",
                    m_curSelectHorseItemNum);

                m_txt_consumeName.text = m_item.q_name;
                //获取食物的经验值
                var effectValue = m_item.q_effict_value;
                // TryParse leaves m_useItemExp at 0 when q_effict_value is not an integer.
                int.TryParse(effectValue, out m_useItemExp);
                m_useItemShowExpText = string.Format(Localization.Get("Horse_AddExp"), m_useItemExp);
            }
        }

        /// <summary>
        /// Writes to the same consume label in both states, choosing food counts when the layer is
        /// unlocked and unlock-item counts when it is not. The count turns red when it is below the
        /// need.
        /// </summary>
        private void SetUseItemNumber()
        {
            if (m_curSelectHorseIsUnLock)
            {
                m_txt_consumeNum.text = string.Format(
                    m_curSelectHorseItemNum < m_curSelectHorseNeedItemNum ? "[ff0000]{0}/{1}[-]" : "[fffffe]{0}/{1}[-]",
                    m_curSelectHorseItemNum, m_curSelectHorseNeedItemNum);
            }
            else
            {
                m_txt_consumeNum.text = string.Format(m_curSelectHorseUnLockItemNum < m_curSelectHorseUnLockNeedItemNum ? "[ff0000]{0}/{1}[-]" : "[fffffe]{0}/{1}[-]"
                    , m_curSelectHorseUnLockItemNum, m_curSelectHorseUnLockNeedItemNum);
            }
        }
        #region 经验进度条

        /// <summary>
        /// 设置经验进度条信息
        /// </summary>
        /// <param name="isFirstRefresh">是刚进入界面刷新</param>
        private void SetExpSlider(bool isFirstRefresh = false)
        {
            var showLevel = m_curSelectHorseLevel;
            if (!m_curSelectHorseIsUnLock)
            {
                showLevel = 0;
            }
            m_txt_evoCurLev.text = string.Format(Localization.Get("horse_PanelHorseGuise_desc9"), showLevel);

            if (!m_curSelectHorseIsMaxLevel)
            {
                m_txt_EvoNote.text = m_curSelectHorseExp + "/" + m_curSelectHorseCfg.q_horse_exp;
                if (isFirstRefresh)
                {
                    m_slider_evo.F_SetValueEx(m_curSelectHorseExp, m_curSelectHorseCfg.q_horse_exp);
                }
                else
                {
                    m_slider_evo.F_SetValue(m_curSelectHorseExp, m_curSelectHorseCfg.q_horse_exp, m_RepeateTime);
                }
            }
            else
            {
                m_txt_EvoNote.text = "Max";
                var horseMaxCfg = DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(m_curSelectHorseLayer,
                    m_curSelectHorseMaxLevel - 1, 0);
                if (isFirstRefresh)
                {
                    m_slider_evo.F_SetValueEx(horseMaxCfg.q_horse_exp, horseMaxCfg.q_horse_exp);
                }
                else
                {
                    m_slider_evo.F_SetValue(horseMaxCfg.q_horse_exp, horseMaxCfg.q_horse_exp, m_RepeateTime);
                }
            }
        }
        #endregion

        /// <summary>
        /// The sprite is assigned only when the name changes, so MakePixelPerfect does not run on
        /// every refresh. For example, layer 3 becomes "zuoqi3".
        /// </summary>
        private void SetHorseNameSprite(int layer)
        {
            string sprite_name = string.Format("zuoqi{0}", layer);
            if (m_sprite_name.spriteName != sprite_name)
            {
                m_sprite_name.spriteName = sprite_name;
                m_sprite_name.MakePixelPerfect();
            }
        }

        private void SetUnLockText()
        {
            if (m_curSelectHorseIsUnLock)
            {
                m_AttShowText.text = Localization.Get("Horse_UpLevelAttShow");
                m_UseItemText.text = Localization.Get("Horse_UpLevelUseItem");
            }
            else
            {
                m_AttShowText.text = Localization.Get("Horse_UnlockAttShow");
                m_UseItemText.text = Localization.Get("Horse_UnlockUseItem");
            }
            // Shows the unlock level and the maximum level of the selected layer in both states.
            m_UnLockText.text = string.Format(Localization.Get("horse_PanelHorseGuise_desc4"), m_curSelectHorseUnLockLevel.ToString(), m_curSelectHorseMaxLevel.ToString());
        }

        /// <summary>
        /// Unlocked: the change-look button is enabled only at or above the unlock level, and its
        /// collider is turned off along with the sprite so clicks are blocked. Locked: the unlock
        /// button is enabled only when there are enough items, the item config is known, and the
        /// player level is at least the item's q_level. The grid is repositioned because the set of
        /// active buttons changes.
        /// </summary>
        private void SetBtnShow()
        {
            if (m_curSelectHorseIsUnLock)
            {
                if (m_curSelectHorseLevel < m_curSelectHorseUnLockLevel)
                {
                    m_sp_ChangeGuise.spriteName = "tongyong_0001";
                    m_btn_ChangeGuise.GetComponent<BoxCollider>().enabled = false;
                }
                else
                {
                    m_sp_ChangeGuise.spriteName = "tongyong_0003";
                    m_btn_ChangeGuise.GetComponent<BoxCollider>().enabled = true;
                }
                m_btn_UnLock.gameObject.SetActive(false);
                m_btn_ChangeGuise.gameObject.SetActive(true);
                m_btn_autoFeed.gameObject.SetActive(true);
                m_btn_Feed.gameObject.SetActive(true);

            }
            else
            {
                if (m_curSelectHorseUnLockItemNum < m_curSelectHorseUnLockNeedItemNum || m_unLockItem == null || m_unLockItem.q_level > BattleMgr.GetInstance().V_UserModel.V_Level)
                {
                    m_sp_UnLock.spriteName = "tongyong_0001";
                    m_btn_UnLock.GetComponent<BoxCollider>().enabled = false;
                }
                else
                {
                    m_sp_UnLock.spriteName = "tongyong_0003";
                    m_btn_UnLock.GetComponent<BoxCollider>().enabled = true;
                }

                m_btn_UnLock.gameObject.SetActive(true);
                m_btn_ChangeGuise.gameObject.SetActive(false);
                m_btn_autoFeed.gameObject.SetActive(false);
                m_btn_Feed.gameObject.SetActive(false);
            }
            m_grid_Btn.Reposition();
        }

        /// <summary>
        /// 切换当前显示层级,传输协议
        /// </summary>
        private void OnChangeHorse()
        {
            if (m_curSelectHorseIsUnLock
                && m_curSelectHorseLevel >= m_curSelectHorseUnLockLevel)
            {
                BattleMgr.GetInstance().V_HorseNetLogic.F_RequestHorseGuise(m_curSelectHorseLayer);
                foreach (var key in horseGuiseDict.Keys)
                {
                    horseGuiseDict[key].F_ShowRideIcon(m_curSelectHorseCfg.q_layer == key);
                }
            }
            else
            {
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { Localization.Get("Horse_HaveNotGetHorse") }, true, true);
            }
        }

        /// <summary>
        /// Checks only the unlock item count before sending the request; the unlock event then
        /// refreshes the panel.
        /// </summary>
        private void OnUnLockHorse()
        {
            if (!m_curSelectHorseIsUnLock)
            {
                if (m_curSelectHorseUnLockItemNum >= m_curSelectHorseUnLockNeedItemNum)
                {
                    BattleMgr.GetInstance().V_HorseNetLogic.F_RequestUnLockHorse(m_curSelectHorseLayer);
                }
                else
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { Localization.Get("Horse_HaveNotUnLockItem") }, true, true);
                }
            }
        }

        /// <summary>
        /// Shows where to get the food when the layer is unlocked, or the unlock item when it is
        /// not.
        /// </summary>
        private void ConsumeShowTip()
        {
            if (m_curSelectHorseIsUnLock)
            {
                if (packItem == null)
                {
                    packItem = new CPackItem(m_item);
                }

                UtilTip.F_ShowTip(packItem, EM_ItemTipType.WaysForAchieving);
            }
            else
            {
                if(m_unLockPackItem == null || m_unLockItem.q_id != m_unLockPackItem.V_Cfg.q_id)
                {
                    m_unLockPackItem = new CPackItem(m_unLockItem);
                }

                UtilTip.F_ShowTip(m_unLockPackItem, EM_ItemTipType.WaysForAchieving);
            }
        }

        /// <summary>
        /// Clears any leftover auto-feed timer. At max level it shows a tip, and with no food it
        /// opens the acquire tip instead of pressing. Otherwise it marks the press, works out how
        /// many feeds reach the next level, and starts the repeat loop.
        /// </summary>
        private void FeedPress()
        {
            if (IsInvoking("Timer"))
            {
                CancelInvoke("Timer");
                EnableFeedBtn(true);
                m_horseExpTip.F_EndAll();
            }
            if (m_curSelectHorseLevel >= m_curSelectHorseMaxLevel)
            {
                obj = new object[1];
                obj[0] = Localization.Get("Horse_maxLv");
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, obj, false, true);
                return;
            }
            if (m_curSelectHorseItemNum < m_curSelectHorseNeedItemNum)
            {
                ConsumeShowTip();
                return;
            }
            if (isPress)
                return;
            this.isPress = true;
            m_TotalFeedCount = this.GetFeedTotalCount();
            m_pressCoroutine = StartCoroutine(OnPressHorseBtn(new EventDelegate.Callback(OnClickBtn)));
        }

        /// <summary>
        /// Counts the feeds needed to reach the required experience. For need 100, experience 30
        /// and food worth 20: 70 is left, ceil(3.5) = 4, and 70 % 20 = 10 &gt; 0 adds one, giving
        /// 5. With 60 left, the count is exactly 3.
        /// </summary>
        private int GetFeedTotalCount()
        {
            var needTotalExp = m_curSelectHorseCfg.q_horse_exp - m_curSelectHorseExp;
            var count = Mathf.CeilToInt(needTotalExp / (float)m_useItemExp);
            if (needTotalExp % m_useItemExp > 0)
            {
                count += 1;
            }

            return count;
        }

        /// <summary>
        /// m_pressTime stays 0 during the first one-second wait, so a release in that time counts
        /// as a tap. After that, each loop calls the callback and adds 0.1 until m_pressTime passes
        /// 1, then adds 0.08. Because OnClickBtn ignores calls while m_pressTime &lt; 1, feeding
        /// starts roughly two seconds after the press.
        /// </summary>
        private IEnumerator OnPressHorseBtn(EventDelegate.Callback callBack)
        {
            m_pressTime = 0;
            yield return new WaitForSeconds(1f);
            while (isPress)
            {
                callBack();
                var add = m_pressTime > 1 ? 0.08f : 0.1f;     //长按时间大于1,修改为点击速度0.08
                m_pressTime += add;
                m_RepeateTime = GetRepeateTime(m_curSelectHorseLayer);
                yield return new WaitForSeconds(add);       //1 + 0.1 + 0.08
            }
        }

        /// <summary>
        /// With x = layer / 12, the factor is 0.05x + 0.35x² + 0.3x³ + 0.3x⁴, and the interval is 1
        /// / max(ceil(3200·factor), 1). Layer 12 gives factor 1, so 1/3200. Layer 6 gives 0.16875,
        /// about 1/540. Layer 0 gives the floor of 1, so 1.
        /// </summary>
        private float GetRepeateTime(double p_layer)
        {

            double t_layerValue = 0.05 * (p_layer / 12d) + 0.35 * Math.Pow(p_layer / 12d, 2) + 0.3 * Math.Pow(p_layer / 12d, 3) + 0.3 * Math.Pow(p_layer / 12d, 4);  //层级相关系数

            int t_repeatExp = Math.Max((int)Mathf.Ceil((float)(3200 * t_layerValue)), 1); //3200为等级与经验池的比值

            return 1 / (float)t_repeatExp;
        }

        /// <summary>
        /// Each tick predicts one feed through RefreshExp, which also lowers the local item count.
        /// Once the tick count passes the total from GetFeedTotalCount, the batch is sent and
        /// counting restarts. For example, with a total of 5, a request for 6 goes out on the sixth
        /// tick.
        /// </summary>
        private void OnClickBtn()
        {
            if (this.m_pressTime < 1 || m_curSelectHorseItemNum < m_curSelectHorseNeedItemNum)
            {
                return;
            }
            m_FeedCount++;
            RefreshExp();
            m_isPressFeed = true;
            if (m_FeedCount > m_TotalFeedCount)
            {

                F_RequestStageUp(m_FeedCount);
                m_TotalFeedCount = GetFeedTotalCount();
                m_FeedCount = 0;
            }
        }

        /// <summary>
        /// A release with m_pressTime under 0.3 is a tap: one feed is requested and predicted
        /// unless the layer is at max level or out of food. Above 1, the ticks not yet sent are
        /// requested as one batch. In between, nothing is sent. After that, all press state is
        /// reset and the loop stops.
        /// </summary>
        private void FeedRelese()
        {
            if (m_pressTime < 0.3f)
            {
                if (m_curSelectHorseLevel >= m_curSelectHorseMaxLevel)
                {
                    obj = new object[1];
                    obj[0] = Localization.Get("Horse_maxLv");
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, obj, false, true);
                    return;
                }
                if (m_curSelectHorseItemNum >= 1)
                {
                    F_RequestStageUp(1);
                    RefreshExp();
                }
            }
            else if (m_pressTime > 1)
            {
                F_RequestStageUp(m_FeedCount);
                m_horseExpTip.F_EndAll();
            }

            this.isPress = false;
            this.m_isPressFeed = false;
            m_RepeateTime = 0f;
            m_pressTime = 0;
            m_FeedCount = 0;
            if (m_pressCoroutine != null)
            {
                StopCoroutine(m_pressCoroutine);
                m_pressCoroutine = null;
            }
        }

        /// <summary>
        /// 请求服务器坐骑进阶
        /// </summary>
        /// <param name="pFeedCount"></param>
        private void F_RequestStageUp(int pFeedCount)
        {
            BattleMgr.GetInstance().V_HorseNetLogic.F_RequestHorseUp(m_curSelectHorseLayer, pFeedCount);
        }

        /// <summary>
        /// A click while auto-feed runs stops it and reports the tick count. Starting is refused
        /// during a long press, at max level, or with no food and too little gold. With no food and
        /// enough gold, and no saved preference to use gold, an alert asks first; otherwise the run
        /// starts directly.
        /// </summary>
        private void F_RequestAutoStageUp()
        {
            if (this.isPress)
            {
                return;
            }
            if (IsInvoking("Timer"))
            {
                CancelInvoke("Timer");
                EnableFeedBtn(true);
                m_horseExpTip.F_EndAll();
                BattleMgr.GetInstance().V_HorseNetLogic.F_RequestAutoHorseUpStop(m_curAutoFeedCount);
            }
            else
            {
                if (m_curSelectHorseLevel >= m_curSelectHorseMaxLevel)
                {
                    obj = new object[1];
                    obj[0] = Localization.Get("Horse_maxLv");
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, obj, false, true);
                    return;
                }

                if (m_curSelectHorseItemNum <= 0 && BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD) < diamondCost)
                {
                    UIManager.GetInstance().F_ShowBuyGoldPanel((EM_AlertType Type, object[] b) =>
                    {
                        
                    }, false);
                    return;
                }
                // With thresholds 5 and 3: layer 5 level 2 gives false, layer 5 level 3 gives
                // true, and any layer above 5 gives true.
                var diaCost = m_curSelectHorseLayer > horseLayerThreshold
                              || (m_curSelectHorseLayer == horseLayerThreshold
                                  && !(m_curSelectHorseLevel < horseLvlThreshold));
                // At or above the threshold, the saved preference to use gold is cleared, so the
                // confirmation appears again.
                if (diaCost && BattleMgr.GetInstance().V_UserModel.V_HorseUseDiamondFeed)
                {
                    BattleMgr.GetInstance().V_UserModel.V_HorseUseDiamondFeed = false;
                }

                if (BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD) >= diamondCost 
                    && !BattleMgr.GetInstance().V_UserModel.V_HorseUseDiamondFeed
                    && m_curSelectHorseItemNum <= 0)
                {
                    if (!diaCost)
                    {
                        // Three-choice reminder: b[0] confirms, b[1] saves the preference to use
                        // gold. When the preference is not saved, UseDiamondOnly still allows gold
                        // for this one run.
                        UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemThirdAlert, null, view =>
                        {
                            var str = string.Format(Localization.Get("Horse_BuyHorseDanTip"), diamondCost);
                            var alert = (SystemThirdAlert) view;
                            alert.F_Refresh(str, Localization.Get("Horse_NoRemind"),
                                Localization.Get("Horse_DiamondRemind"));
                        }, (type, b) =>
                        {
                            if (b != null && b.Length > 0)
                            {
                                var isChangeOn = (bool) b[0];
                                if (isChangeOn)
                                {
                                    BattleMgr.GetInstance().V_UserModel.V_HorseUseDiamondFeed = (bool) b[1];
                                    if (!BattleMgr.GetInstance().V_UserModel.V_HorseUseDiamondFeed)
                                    {
                                        UseDiamondOnly = true;
                                    }

                                    F_HorseStartAuto();
                                }
                            }
                        });
                    }
                    else
                    {
                        // Two-choice confirmation: a true b[0] allows gold for this run only and
                        // starts it.
                        UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, view =>
                        {
                            var str = string.Format(Localization.Get("Horse_BuyHorseDanTip2"), diamondCost);
                            var alert = (SystemTwoAlert) view;
                            alert.F_Refresh(str, Localization.Get("Horse_DiamondRemind2"), string.Empty,
                                string.Empty, 0);
                        }, (type, b) =>
                            {
                                if (b != null && b.Length > 0)
                                {
                                    var isOk= (bool) b[0];
                                    if (isOk)
                                    {
                                        UseDiamondOnly = true;
                                        F_HorseStartAuto();
                                    }

                                }
                            });
                    }
                }
                else
                {
                    F_HorseStartAuto();
                }
            }
        }

        /// <summary>
        /// 喂马
        /// </summary>
        private void Timer()
        {
            if (m_autoFeedCount == 1)
            {
                RefreshExp();
                BattleMgr.GetInstance().V_HorseNetLogic.F_RequestAutoHorseUpStop(1);
                CancelInvoke("Timer");
                EnableFeedBtn(true);
                return;
            }
            if (m_curAutoFeedCount < m_autoFeedCount)
            {
                m_curAutoFeedCount = m_curAutoFeedCount + 1;
                RefreshExp();
            }
            else
            {
                CancelInvoke("Timer");
                EnableFeedBtn(true);
                m_horseExpTip.F_EndAll();
                BattleMgr.GetInstance().V_HorseNetLogic.F_RequestAutoHorseUpStop(m_curAutoFeedCount);
            }
        }

        /// <summary>
        /// The target tick count is the experience needed for the next stage divided by the food
        /// experience, rounded up. It is limited to the food held, plus gold divided by diamondCost
        /// when gold use is allowed. For example, 70 needed at 20 per item gives 4. With 1 item,
        /// 250 gold and a cost of 100, the target is 1 + 2 = 3.
        /// </summary>
        private void F_HorseStartAuto()
        {
            var needFeedItem = DBMgr.GetInstance().V_HouseConfigDB.F_GetNextStateHorseNeed(m_curSelectHorseCfg.q_layer, m_curSelectHorseCfg.q_level) - m_curSelectHorseExp;
            var needFeedItemCount = Mathf.FloorToInt(needFeedItem / (float)m_useItemExp);
            if (needFeedItem % m_useItemExp > 0)
            {
                needFeedItemCount++;
            }

            if (m_curSelectHorseItemNum >= needFeedItemCount)
            {
                m_autoFeedCount = needFeedItemCount;
            }
            else
            {
                var cost = 0;
                if(BattleMgr.GetInstance().V_UserModel.V_HorseUseDiamondFeed || UseDiamondOnly)
                    cost = Mathf.FloorToInt(BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD) / (float)diamondCost);

                if (m_curSelectHorseItemNum + cost >= needFeedItemCount)
                    m_autoFeedCount = needFeedItemCount;
                else
                    m_autoFeedCount = m_curSelectHorseItemNum + cost;
            }

            m_curAutoFeedCount = 0;
            var useDiamond = 0;
            if (BattleMgr.GetInstance().V_UserModel.V_HorseUseDiamondFeed || UseDiamondOnly)
            {
                useDiamond = 1;
            }
            // Cleared here so that one alert confirmation covers only this run.
            UseDiamondOnly = false;
            BattleMgr.GetInstance().V_HorseNetLogic.F_RequestAutoHorseUpStart(m_curSelectHorseLayer, useDiamond);

            m_RepeateTime = GetRepeateTime(m_curSelectHorseLayer);
            // The first tick runs at once, and later ticks follow the layer-based interval.
            InvokeRepeating("Timer", 0, m_RepeateTime);
            EnableFeedBtn(false);
        }

        /// <summary>
        /// Also sets m_isAutoFeed to the opposite of pEnable and resets m_RepeateTime to 0 when
        /// re-enabling. Both branches set the same label color.
        /// </summary>
        private void EnableFeedBtn(bool pEnable)
        {
            m_btn_Feed.GetComponent<BoxCollider>().enabled = pEnable;
            if (!pEnable)
            {
                m_sp_autoFeed.spriteName = "tongyong_0005";
                m_sp_Feed.spriteName = "tongyong_0001";
                m_txt_Feed.color = new Color32(255, 255, 235, 255);
                m_txt_autoFeed.text = Localization.Get("Horse_stopFeed");
            }
            else
            {
                m_sp_autoFeed.spriteName = "tongyong_0002";
                m_sp_Feed.spriteName = "tongyong_0004";
                m_txt_Feed.color = new Color32(255, 255, 235, 255);
                m_txt_autoFeed.text = Localization.Get("horse_PanelHorse_desc3");
            }
            m_isAutoFeed = !pEnable;
            if (pEnable)
            {
                m_RepeateTime = 0f;
            }
        }

        /// <summary>
        /// Skipped while feeding, because the counts are being lowered locally, and before any food
        /// is loaded. It updates the counts and label but does not refresh the button states.
        /// </summary>
        private void OnChangeItemMessage(params object[] pArgs)
        {
            if (m_item == null || m_isAutoFeed || this.m_isPressFeed)
                return;
            m_curSelectHorseItemNum = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_item.q_id);
            if(m_unLockItem != null)
            {
                m_curSelectHorseUnLockItemNum = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_unLockItem.q_id);
            }
            SetUseItemNumber();
        }

        /// <summary>
        /// Skipped while feeding. Otherwise it reloads the horse info and resets the selection
        /// fields for the current layer from the stored experience; the display is not redrawn
        /// here.
        /// </summary>
        private void OnHorseUpgradeResult(params object[] pArgs)
        {
            if (m_isAutoFeed || this.m_isPressFeed)
                return;
            m_horseInfo = BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo() as CUserHorse;
            
            CHorse nowHorseCfg = m_horseInfo.F_GetHorseCfg(m_curSelectHorseLayer);
            if (nowHorseCfg != null)
            {
                SetCurSelectHorse(nowHorseCfg, m_curSelectHorseLayer,-1);
            }
        }

        /// <summary>
        /// pArgs[0] is cast to int as the unlocked layer, and the whole view is refreshed for that
        /// layer with its stored experience. Ride icons then follow V_DisplayLayer.
        /// </summary>
        private void OnHorseUnlock(params object[] pArgs)
        {
            if (m_horseInfo != null)
            {
                m_horseInfo = BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo() as CUserHorse;
                int Layer = (int)pArgs[0];
                CHorse curHorse = m_horseInfo.F_GetHorseCfg(Layer);
                if (curHorse != null)
                {
                    Refresh(curHorse);

                    UpdateLockAndUnlockVisable();
                    InitItem();

                    foreach(var key in horseGuiseDict.Keys)
                    {
                        horseGuiseDict[key].F_ShowRideIcon(m_horseInfo.V_DisplayLayer == key);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// An unlocked layer shows the layer caption followed by the level converted by Util on a
        /// new line; a locked layer shows the lock text.
        /// </summary>
        private void F_SetHorseLayer(int layer)
        {
            if (m_curSelectHorseIsUnLock)
            {
                string extraDesc = Localization.Get("design_horse_extra_desc1");
                string layerText = Localization.Get("horse_PanelHorse_desc6") + "\n" + Util.F_Num2CNStringWithLineFeeding(layer);
                if (m_layerTxt != null)
                {
                    m_layerTxt.text = layerText;
                }
            }
            else
            {
                m_layerTxt.text = Localization.Get("design_horse_lock");
            }
        }

        #region 炸弹坐骑显示
        /// <summary>
        /// Does nothing when the current model already has this name. Layers reported by
        /// F_IsContainLateMonster load "default_zq" instead. The callback throws away a loaded
        /// asset whose name, with "(Clone)" removed, differs from the requested name, unless the
        /// fallback is in use. Otherwise it replaces the old model, places it at the origin turned
        /// -50° on the Y axis, and attaches it to the preview camera.
        /// </summary>
        private void LoadHorseModel(int layer, string pHorseId)
        {
            var resName = pHorseId;
            if (m_horseObj == null || m_horseObj.name != resName)
            {
                if (null != m_horseObj)
                {
                    GameObject.Destroy(m_horseObj);
                }

                var isNotContain = false;

                if (GameResDownLoadModel.F_IsContainLateMonster(layer))
                {
                    resName = "default_zq"; 
                    isNotContain = true;
                }

                var strPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.RoleHorse, resName); 

                AssetManager.GetInstance().F_GetAsset(strPath, (UnityEngine.Object loadedAsset) =>
                {


                    GameObject prefabObj = loadedAsset as GameObject;
                    if (prefabObj != null)
                    {
                        var instantiateName = prefabObj.name.Replace("(Clone)", string.Empty);
                        if (!isNotContain && !resName.Equals(instantiateName))
                        {
                            GameObject.DestroyImmediate(prefabObj);
                            return;
                        }

                        if (null != m_horseObj)
                        {
                            GameObject.Destroy(m_horseObj);
                        }

                        m_horseObj = loadedAsset as GameObject;
                        m_horseObj.name = resName;

					    m_horseObj.transform.localPosition = Vector3.zero;
					    m_horseObj.transform.localRotation = Quaternion.Euler(new Vector3(0,-50,0));
					    m_horseObj.transform.localScale = Vector3.one; 
					    if (cameraData.cameraObject == null)
					    {
						    cameraData = ShotByPerWithHorse.GetInstance().F_ShowNextTexture(m_showTexture, m_horseObj); 
					    }
					    else
					    {
						    ShotByPerWithHorse.GetInstance().F_ShowCurTexture(cameraData, m_showTexture, m_horseObj);
					    }

                        var touchRotate = m_showTexture.GetComponent<TouchRotate>();
                        if (null != touchRotate)
                        {
                            touchRotate.F_SetCurTarget(m_horseObj);
                        }
                    }
                }, true, true);
            }
        }
        #endregion

        #region 服务器协议

        /// <summary>
        /// Predicts one feed without waiting for the server. For example, with 90 experience, food
        /// worth 20, a need of 100 and level 4: the total is 110, the excess of 10 is carried over,
        /// the level-5 config is chosen, the effect plays, and Refresh(level-5 config, 10) animates
        /// the bar. At most one level is gained per call, and when level+1 would pass the maximum,
        /// the config stays and SetCurSelectHorse turns the experience to 0.
        /// </summary>
        private void RefreshExp()
        {
            int totalExp = m_curSelectHorseExp + m_useItemExp;
            int needExp = m_curSelectHorseCfg.q_horse_exp;
            // The local item count drops by one and never goes below zero.
            m_curSelectHorseItemNum = m_curSelectHorseItemNum < 1 ? 0 : (m_curSelectHorseItemNum - 1);
            m_horseExpTip.F_InitTipsInfo(m_useItemShowExpText);
            var curCfg = m_curSelectHorseCfg;
            #region 刷新显示
            if (totalExp >= needExp)
            {
                var curLevel = m_curSelectHorseLevel;
                int freshLev = 0;
                totalExp -= needExp;    //当前经验大于升级需求经验，于是经验清零
                if (m_curSelectHorseLevel + 1 > m_curSelectHorseMaxLevel)
                {
                    totalExp = needExp;
                }
                else
                {
                    freshLev = curLevel + 1;
                    curCfg = DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(m_curSelectHorseLayer, freshLev, 0);
                }
                // The effect plays only when the chosen config's level is higher than the current
                // level.
                if (curCfg.q_level > curLevel)
                {
                    GameObject go = GameObject.Instantiate(m_LevUpEffect);
                    go.transform.parent = this.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    GameObject.Destroy(go, 1f);
                }
            }
            #endregion
            
            Refresh(curCfg, totalExp);
        }

        #endregion

    }
}
