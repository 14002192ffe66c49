/*
 * Runs the layered island dungeon tab: it shows a 3D island view rendered into a UI texture, the
 * layers of the current group, each layer's rewards and goal text, and buttons to enter, match,
 * mop up or step through layers. Start wires the buttons and drag events, builds the island, picks
 * the dungeon to enter from config key 1, and asks the server for panel info. The model then
 * raises UpdateMagicHollowPanel, and UpdatePanel works out the layer to fight, refreshes the
 * island, selects that layer and fills in its description. Later selection changes come back from
 * the island controller when its tween finishes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using MU.Define;
using Core.Panel;
using MU.Common;
using MU.Scence.Battle;
using MU.Data.Net;
using MU.Data.Config;
using static Core.MVC.Notifier;
using Core.Timer;
using Core.Net.Sockets;
using MU.Manager;
using Core;

namespace MU.UI
{
    public class PanelMagicHollowDungeon : BaseTabPanel
    {

        [SerializeField] GameObject itemPrefab;
        [SerializeField] UIGrid m_AwardGrid;
        [SerializeField] UIGrid m_ListGrid;
        [SerializeField] UILabel m_StageLvTitleLb;
        [SerializeField] UILabel m_StageLvDescLb;
        [SerializeField] UILabel m_FullStageCompleteLb;
        [SerializeField] UILabel m_DungeonNumLb;
        [SerializeField] UIButton m_MatchBtn;
        [SerializeField] UIButton m_EnterBtn;
        [SerializeField] UIButton m_UpBtn;
        [SerializeField] UIButton m_DownBtn;
        [SerializeField] UIButton m_TipsBtn;

        [SerializeField] List<Transform> m_ShowDescList;
        [SerializeField] GameObject m_FinishTag;

        [SerializeField] UIEventListener m_DragListener;
        [SerializeField] GameObject m_IslandPrefab;
        [SerializeField] UITexture m_IslandTex;

        [SerializeField] UILabel m_CurrentLb;
        [SerializeField] UILabel m_RewardTitleLb;

        [SerializeField] GameObject m_BossStage;

        [SerializeField] UIButton m_SaodangBtn;

        /// <summary>
        /// Layer config now on display, taken from groups in F_RefreshSelect; F_Refresh and the
        /// enter paths read it.
        /// </summary>
        CMiracleislandBase m_currentSelectDungeon;
        /// <summary>
        /// Set to 1 by the match button and to 0 by the enter button.
        /// </summary>
        byte m_OpTeamType = 0;


        CGlobal descConfig;
        Dictionary<int, string> descDict = new Dictionary<int, string>();
        /// <summary>
        /// Maps equipment slot numbers 1 to 8 to localized slot names for GetString; the lookups
        /// run when the component instance is created.
        /// </summary>
        Dictionary<int, string> part2Desc = new Dictionary<int, string>() {
            {1, Localization.Get( "ItemTip_PosStatic_MainHand")},
            {2, Localization.Get( "ItemTip_PosStatic_OffHand")},
            {3, Localization.Get( "ItemTip_PosStatic_Neckiace")},
            {4, Localization.Get( "ItemTip_PosStatic_Gloves")},
            {5, Localization.Get( "ItemTip_PosStatic_Shoes")},
            {6, Localization.Get( "ItemTip_PosStatic_Leg")},
            {7, Localization.Get( "ItemTip_PosStatic_Helmet")},
            {8, Localization.Get( "ItemTip_PosStatic_Armor")},
        };

        /// <summary>
        /// Reward item views kept for reuse. The list only grows, and views beyond the current
        /// reward count are hidden rather than destroyed.
        /// </summary>
        List<EliteDungeonReward> rewardList = new List<EliteDungeonReward>();
        /// <summary>
        /// Layers of the currently loaded group, keyed by q_typeid. InitDungeonList rebuilds it
        /// only when the group changes.
        /// </summary>
        Dictionary<int, CMiracleislandBase> groups = new Dictionary<int, CMiracleislandBase>();
        /// <summary>
        /// q_typeid of the layer the player fights next, derived in UpdatePanel; F_RefreshSelect
        /// compares it to decide the finish tag.
        /// </summary>
        int curFightLayer = 0;
        /// <summary>
        /// Config key of the layer to show: the highest cleared layer plus one, or the highest
        /// cleared layer itself when no further key exists.
        /// </summary>
        int serverLayer = 0;
        /// <summary>
        /// Highest cleared layer exactly as the model reports it; 0 means nothing cleared yet,
        /// which the mop-up path checks.
        /// </summary>
        int realServerLayer = 0;

        /// <summary>
        /// Group id of the list in groups; 0 means no list has been loaded yet.
        /// </summary>
        int nowGroup = 0;
        IslandController m_controller;

        protected override void Awake() {
            base.Awake();
        }


        /// <summary>
        /// Dungeon id sent by the enter, quick-enter and mop-up requests. It is set once in Start
        /// and stays 0 if config key 1 is missing.
        /// </summary>
        int enterDungeonId = 0;
        int selectDungeon;


        void Start() {
            Init(DungeonMgr.GetInstance().V_Model);
            BindModel(EM_DungeonEventType.UpdateMagicHollowPanel, UpdatePanel);

            EventDelegate.Add(m_MatchBtn.onClick, OnMatchBtnClick);
            EventDelegate.Add(m_EnterBtn.onClick, OnEnterBtnClick);
            EventDelegate.Add(m_UpBtn.onClick, Up);
            EventDelegate.Add(m_DownBtn.onClick, Down);
            EventDelegate.Add(m_TipsBtn.onClick, Tips);
            EventDelegate.Add(m_SaodangBtn.onClick, OnClickBtnMopUpDungeon);

            m_DragListener.onDragStart += DragStart;
            m_DragListener.onDrag += Drag;
            m_DragListener.onDragEnd += DragEnd;
            InitIsland();

            //默认取第一层
            CMiracleislandBase firstTypeInfo = DBMgr.GetInstance().V_DungeonConfigDB.F_GetMiracleConfigByKey(1);
            if (firstTypeInfo != null)
                enterDungeonId = firstTypeInfo.q_dungeonid;

            // The reply updates the model, which raises UpdateMagicHollowPanel and so reaches
            // UpdatePanel through the binding made above.
            DungeonMgr.GetInstance().V_NetLogic.F_ReqMagicHollowPanelInfo();

            // Registers with the hosting window so that window can call back into this panel.
            WinMagicHollow win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinMagicHollow) as WinMagicHollow;
            if (win != null)
                win.F_SetMagicPanel(this);
        }


        protected override void OnDestroy() {
            base.OnDestroy();
            // Unbinds so that model updates arriving after destruction no longer call UpdatePanel.
            UnBindModel(EM_DungeonEventType.UpdateMagicHollowPanel, UpdatePanel);
            if (m_controller != null)
            {
                // The island prefab is instantiated as a separate root object in InitIsland, so it
                // is not destroyed along with the panel and has to be removed here.
                GameObject.Destroy(m_controller.gameObject);
            }
        }


        /// <summary>
        /// Re-reads the selected layer's group record and writes "count/q_manual_num" into the
        /// count label, for example "2/5". With no record the label keeps its old text. A layer
        /// must already be selected.
        /// </summary>
        public void F_Refresh()
        {
            var cMiracleBase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(m_currentSelectDungeon.q_dungeonid);
            var record = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(cMiracleBase.q_group);
            if(record != null)
            {
                m_DungeonNumLb.text = string.Format("{0}/{1}", record.count, cMiracleBase.q_manual_num);
            }
        }

        /// <summary>
        /// Example: MagicHollowMaxLayer 5 gives realServerLayer 5 and serverLayer 6. If key 6
        /// exists, curFightLayer becomes its q_typeid. Otherwise every configured layer is cleared,
        /// so serverLayer falls back to 5, and that equality later marks the selection as finished.
        /// </summary>
        void UpdatePanel(params object[] args) {
            serverLayer = DungeonMgr.GetInstance().V_Model.MagicHollowMaxLayer;
            realServerLayer = serverLayer;

            serverLayer++;

            // Only the island refresh needs the controller; the selection and description steps
            // below run either way.
            if (m_controller != null) {
                var info = DBMgr.GetInstance().V_DungeonConfigDB.F_GetMiracleConfigByKey(serverLayer);
                if (info != null)
                    curFightLayer = info.q_typeid;
                else //超出表配置的，取倒数一个
                {
                    serverLayer = realServerLayer;
                    info = DBMgr.GetInstance().V_DungeonConfigDB.F_GetMiracleConfigByKey(serverLayer);
                    if (info != null)
                        curFightLayer = info.q_typeid;
                }
                // Island data is refreshed for the layer key before the island is moved to the
                // fight layer's q_typeid.
                m_controller.RefreshIslandData(serverLayer);
                m_controller.RefreshIslandLayer(curFightLayer);
            }
            SetDefaultSelected(serverLayer);
            RefreshDesc();
        }

        /// <summary>
        /// Fills the localized template with the slot name and a count. For a slot number outside 1
        /// to 8 it returns the template unformatted.
        /// </summary>
        string GetString(int p, int num) {
            string str = Localization.Get("design_magichollow_getallreward");
            if (part2Desc.ContainsKey(p)) {
                return string.Format(str, part2Desc[p], num);
            }
            return str;
        }

        /// <summary>
        /// innerIdx is a q_typeid key in groups, which the island controller also passes on. An
        /// unknown key changes nothing. The list is loaded first if nothing is there yet.
        /// </summary>
        void F_RefreshSelect(int innerIdx) {
            if (groups == null || groups.Count == 0) {
                InitDungeonList();
            }
            if (groups.ContainsKey(innerIdx)) {
                m_currentSelectDungeon = groups[innerIdx];
                var cMiracleBase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(m_currentSelectDungeon.q_dungeonid);
                var record = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(cMiracleBase.q_group);
                if(record != null)
                {
                    m_DungeonNumLb.text = string.Format("{0}/{1}", record.count, cMiracleBase.q_manual_num);
                }
                if (m_currentSelectDungeon != null) {
                    InitShowAward();

                    m_StageLvTitleLb.text = m_currentSelectDungeon.q_typename;

                    m_CurrentLb.text = string.Format(Localization.Get("design_magichollow_current"), m_currentSelectDungeon.q_typeid);
                    m_RewardTitleLb.text = string.Format(Localization.Get("design_magichollow_reward"), m_currentSelectDungeon.q_typeid);

                }

                // When serverLayer was pulled back to realServerLayer, every layer has been
                // cleared, so each one shows the finish tag. Otherwise only layers below the fight
                // layer show it: with curFightLayer 6, layer 4 is tagged and layer 6 is not.
                if (realServerLayer == serverLayer)
                {
                    m_FinishTag.gameObject.SetActive(true);
                }
                else
                {
                    m_FinishTag.gameObject.SetActive(curFightLayer > m_currentSelectDungeon.q_typeid);
                }

                // The boss marker shows only for layers whose q_challenge is 1.
                m_BossStage.SetActive(m_currentSelectDungeon.q_challenge == 1);
            }
        }


        /// <summary>
        /// Hides every description slot, then shows one slot per ';'-separated segment of the
        /// current layer's q_rewards; for example, "a;b" fills the first two slots. With no config
        /// for serverLayer, all slots stay hidden and the goal text keeps its old value.
        /// </summary>
        void RefreshDesc()
        {
            foreach (var item in m_ShowDescList)
            {
                item.gameObject.SetActive(false);
            }

            CMiracleislandBase info = DBMgr.GetInstance().V_DungeonConfigDB.F_GetMiracleConfigByKey(serverLayer);

            if (info != null)
            {
                m_StageLvDescLb.text = info.q_goal;
                var parts = info.q_rewards.Split(';');
                for (int i = 0; i < parts.Length; i++)
                {
                    m_ShowDescList[i].gameObject.SetActive(true);
                    var lable = m_ShowDescList[i].GetComponentInChildren<UILabel>();
                    if (lable)
                    {
                        lable.text = parts[i];
                    }
                }

            }
  
        }


        /// <summary>
        /// l is serverLayer. The list is reloaded first because serverLayer may have moved into
        /// another group.
        /// </summary>
        void SetDefaultSelected(int l) {
            InitDungeonList();
            // 服务器记录的层数已经通关请求的是末尾之后一层
            // 用当前层数来获得选中层
            if (groups.ContainsKey(l)) {
                F_RefreshSelect(groups[l].q_typeid);
            }
        }


        /// <summary>
        /// Fetches the layer list for serverLayer and takes its group from the first entry. When
        /// that group matches nowGroup it returns without touching groups, so repeated updates
        /// within one group keep the existing dictionary. Dictionary.Add throws on a duplicate
        /// q_typeid, so each list needs unique type ids.
        /// </summary>
        void InitDungeonList() {
            var list = DBMgr.GetInstance().V_DungeonConfigDB.V_MagicHollowList(serverLayer);
            if (list == null) {
                return;
            }

            if (nowGroup == 0) {
                nowGroup = list[0].q_groups;
            }
            else {
                if (list[0].q_groups == nowGroup) {
                    // 如果和上个一样 则提出
                    return;
                }
                else {
                    nowGroup = list[0].q_groups;
                }
            }


            groups.Clear();

            for (int i = 0; i < list.Count; i++) {
                groups.Add(list[i].q_typeid, list[i]);
            }
        }


        /// <summary>
        /// Parses q_reward_show as "id_amount" pairs joined by ';'. int.Parse throws when an entry
        /// is missing either number.
        /// </summary>
        private void InitShowAward() {
            if (m_currentSelectDungeon != null) {
                if (rewardList.Count != 0) {
                    foreach (var item in rewardList) {
                        item.gameObject.SetActive(false);
                    }
                }

                var showList = m_currentSelectDungeon.q_reward_show.Split(';');
                for (int i = 0; i < showList.Length; i++) {
                    var rewards = showList[i].Split('_');
                    int id = int.Parse(rewards[0]);
                    int amount = int.Parse(rewards[1]);
                    // Amounts above 10000 are cut down to a multiple of 100. For example, 123456
                    // becomes 12.3456, then 1234, then 123400.
                    if (amount > 10000) {
                        float xxxx = (float)amount / 10000;
                        int m = (int)(xxxx * 100);
                        amount = m * 100;
                    }
                    // Existing views are reused in order, and new ones are created under the grid
                    // only when there are more rewards than views.
                    if (i < rewardList.Count) {
                        rewardList[i].gameObject.SetActive(true);
                        rewardList[i].F_Refresh(id, amount);
                    }
                    else {
                        GameObject go = NGUITools.AddChild(m_AwardGrid.gameObject, itemPrefab);
                        go.SetActive(true);
                        var reward = go.GetComponent<EliteDungeonReward>();
                        reward.F_Refresh(id, amount);
                        rewardList.Add(reward);
                    }
                }
                // Lays out the grid now and also flags it to lay out again on its next update,
                // after new children have settled.
                m_AwardGrid.Reposition();
                m_AwardGrid.repositionNow = true;
            }
        }

        /// <summary>
        /// Creates the island scene as a standalone object and points its sub camera at a new
        /// render texture. The texture's width is the camera's pixelWidth times its viewport rect
        /// width, its height is pixelHeight, and it has a 16-bit depth buffer. m_IslandTex then
        /// displays that texture.
        /// </summary>
        void InitIsland() {
            GameObject _a = UnityEngine.Object.Instantiate(m_IslandPrefab);
            m_controller = _a.GetComponent<IslandController>();
            m_controller.V_Subcamera.targetTexture = new RenderTexture((int)(m_controller.V_Subcamera.pixelWidth * m_controller.V_Subcamera.rect.width), m_controller.V_Subcamera.pixelHeight, 16);
            m_IslandTex.mainTexture = m_controller.V_Subcamera.targetTexture;

            // Subscribed before Init so that a finished island tween selects the matching layer
            // through F_RefreshSelect.
            m_controller.onTweenComplete += OnIndexChange;
            m_controller.Init(1, 10);
        }

        void OnIndexChange(int idx) {
            F_RefreshSelect(idx);
        }

        /// <summary>
        /// The drag handlers pass drag start, delta and end straight to the island controller,
        /// which handles the scrolling.
        /// </summary>
        void DragStart(GameObject go) {
            m_controller.F_DragStart();
        }
        void Drag(GameObject go, Vector2 delta) {
            m_controller.F_Drag(delta);
        }
        void DragEnd(GameObject go) {
            m_controller.F_DragEnd();
        }

        void Up() {
            m_controller.F_Up();
        }
        void Down() {
            m_controller.F_Down();
        }
        void Tips() {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinMagicHollowTip, true, null, true, false, false);
        }

        /// <summary>
        /// Outside the cross-server hall it asks for confirmation and goes on to OnClickIsland only
        /// when the first result is true. Inside the hall it sends a quick-enter request for
        /// enterDungeonId, but only once a layer is selected.
        /// </summary>
        void OnMatchBtnClick() {
            m_OpTeamType = 1;
            //不在跨服界面
            if (!DungeonMgr.GetInstance().V_Model.F_IsInCrossGameHall())
            {
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null,view =>
                {
                    string desc;
                    desc = Localization.Get("design_magichollow_enter");
                    var win = view as SystemTwoAlert;
                    if (win != null)
                    {
                        win.F_Refresh(desc,string.Empty, string.Empty, string.Empty);
                    }
                }, (type, wins) =>
                {
                    if(wins != null && wins.Length >0)
                    {
                        // The alert result is cast directly, so its first element must be a
                        // boolean.
                        var isOk = (bool)wins[0];
                        if (isOk)
                        {
                            OnClickIsland();
                        }
                    }
                }, false, false);
            }
            else
            {
                if (m_currentSelectDungeon != null)
                {
                    DungeonMgr.GetInstance().V_NetLogic.F_ReqQuickEnterDungeon(enterDungeonId);
                }
            }
 
        }

        /// <summary>
        /// While inside this dungeon type, the raid is blocked. Otherwise, with nothing cleared
        /// (realServerLayer 0), it shows a message naming the group's first dungeon and its level
        /// and stops. With no clears recorded for the group, it shows tip 104040 instead. Only
        /// after both checks does it open the mop-up window.
        /// </summary>
        private void OnClickBtnMopUpDungeon()
        {
            if(DungeonMgr.GetInstance().V_Model.V_CurDungeonType == EM_DungeonType.MagicHollowDungeon)
            {
                // 在副本中
                RaidCallBack.PreventRaid();
            }else
            {
                CDungeonBase info = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(enterDungeonId);
                if (realServerLayer == 0)
                {
                    var list = DBMgr.GetInstance().V_DungeonConfigDB.F_GetAllGroupDungeonInfo(info.q_group);
                    if (list.Count > 0)
                    {
                        string str = string.Empty;
                        ShowMessgae(str, string.Empty, list[0]);
                    }
                    return;
                }

                // 不在副本中
                var record = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(info.q_group);
                if (record == null || record.count == 0)
                {
                    CSystemmessage msg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(104040);
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { msg.q_system_message }, false, true);
                    return;
                }
                RaidCallBack.OnRaidButtonClick(EM_WinType.WinMopUp, enterDungeonId);
            }
        }


        /// <summary>
        /// Fills [#s1] with str, then [#s2] with the dungeon's minimum level and [#s3] with its
        /// name when a dungeon is given. The incoming message argument is overwritten.
        /// </summary>
        void ShowMessgae(string str,string message,CDungeonBase info)
        {
            CSystemmessage configMsg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(117075);
            message = configMsg.q_system_message.Replace("[#s1]", str);
            if (info != null)
            {
                message = message.Replace("[#s2]", Util.F_ChageToSoulLevelSt(info.q_level_min));
                message = message.Replace("[#s3]", info.q_name);
            }
            if (configMsg != null)
            {
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { message }, false, true);
            }
        }



        /// <summary>
        /// Same confirmation flow as matching. Inside the cross-server hall, however, it sends a
        /// direct cross-dungeon enter request instead of a quick-enter.
        /// </summary>
        void OnEnterBtnClick() {
            m_OpTeamType = 0;

            if(!DungeonMgr.GetInstance().V_Model.F_IsInCrossGameHall())
            {
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert,null, view=>{
                    string desc;
                    desc = Localization.Get("design_magichollow_enter");
                    var win = view as SystemTwoAlert;
                    if (win != null)
                    {
                        win.F_Refresh(desc,string.Empty, string.Empty, string.Empty);
                    }   
                },(type,wins)=>{
                    if(wins != null && wins.Length >0)
                    {
                        var isOk = (bool)wins[0];

                        if (isOk)
                        {
                            OnClickIsland();
                        }
                    }
                },false,false);
            }
            else
            {
                if (m_currentSelectDungeon != null)
                {
                    DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterCrossDungeon(enterDungeonId, 1);
                }
            }
        }

        /// <summary>
        /// While the player is in a fight state, entry is refused with tip 214007, and nothing
        /// further happens.
        /// </summary>
        private void OnClickIsland()
        {
            if (MainUIFightStateMgr.GetInstance().F_IsInFightState() ) 
            {
                CSystemmessage info = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(214007);
                if (info != null) 
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { info.q_system_message }, false, true);
                }
                
                return;
            }

            EnterIslandConfim();
        }

        private void EnterIslandConfim()
        {
            //在跨服中未进入岛屿副本先退出跨服开始匹配
            if (LightSocket.F_GetInstance().V_CrossServerState && !DungeonMgr.GetInstance().V_Model.F_IsInCrossGameHall())
            {
                CrossServerMgr.GetInstance().V_NetLogic.F_ChangePlayType(2/*isCross*/,0);
            }else{
                // Outside that case it applies to enter and opens the loading overlay.
                CrossServerMgr.GetInstance().V_NetLogic.F_ReqEnterApplyMessage(0, 5, 0);
                Util.F_SetLoadingOverUIOpen("401_11");
            }
        }
    }

}
