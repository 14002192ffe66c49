/*
 * Shows the bosses of the selected lost-world dungeon as a scrollable row of head icons, and fills
 * in the centered boss's stats, 3D model, drop items, remaining entry count and a buff countdown.
 * Start binds the refresh event, asks the server for panel info, builds the model viewer and the
 * icons, and then centers the first boss after a short delay. Centering selects a boss through
 * OnCenterHeadIcon and F_SetSelectMonsterID, which update the model, drops and stats in turn. The
 * go button checks the entry count and property requirements and then either paths to the boss or
 * asks to enter the dungeon.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MU.UI.Base;
using MU.Scence.Battle;
using MU.Manager;
using MU.Define;
using MU.Data.Net;
using Core.Panel;
using MU.Common;
using Core.Timer;
using MU.Scence.Battle.Model;
using Core.Net.Sockets;
using MU.Scence.GameResDownLoad.Model;
using MU.Entity;
using MU.Tool;
using MU.Data.Config;
using Core.MVC;


namespace MU.UI.Boss
{
    /// <summary>
    /// Tab panel hosted inside the WinServermap window, whose PanelLostWorldMain supplies the
    /// selected dungeon id and the property check.
    /// </summary>
    public class PanelLostWorld : Core.Panel.BaseTabPanel
    {
        #region 序列化的UI
        [SerializeField]
        private UIGrid m_Grid;

        [SerializeField]
        private UIScrollView m_ScrollView;

        [SerializeField]
        private UICenterOnChild m_Center;

        [SerializeField]
        private UIGrid m_DropItemGrid;
        
        [SerializeField]
        private UITexture m_ShowTexture;

        [SerializeField]
        private GameObject m_HeadIconPrefab;

        [SerializeField]
        private GameObject m_DropItemPrefab;

        [SerializeField]
        private GameObject m_bossmodel_show;

        [SerializeField]
        private UIToggle m_BossInfo;

        [SerializeField]
        private GameObject m_MonsterPoint;

        [SerializeField]
        private GameObject m_BossDropInfo;

        [SerializeField]
        private Transform m_NumParent;

        [SerializeField]
        private UILabel m_VipTipsLb;

        [SerializeField]
        private UILabel m_HPLabel;

        [SerializeField]
        private UILabel m_AttLabel;

        [SerializeField]
        private UILabel m_DefLabel;

        [SerializeField]
        private UILabel m_DodgeLabel;

        [SerializeField]
        private UILabel m_SpBelmezaLabel;

        [SerializeField]
        private UILabel m_SpDefLabel;

        [SerializeField]
        private UILabel m_BtnLabel;

        [SerializeField]
        private List<UITexture> m_BgList;

        [SerializeField]
        private UILabel m_RemainCount;

        [SerializeField]
        private UILabel m_TimeLabel;
        #endregion

        /// <summary>
        /// Cache behind V_MainPanel; it stays null until the WinServermap window can be found.
        /// </summary>
        private PanelLostWorldMain m_MainPanel;
        /// <summary>
        /// Keyed by monster id and filled by CreateBossIcon; used to move the selection highlight
        /// and to find the default icon to center.
        /// </summary>
        private Dictionary<int, BossHeadIcon> m_BossHeadIcons = new Dictionary<int, BossHeadIcon>();
        /// <summary>
        /// Picks which entry of m_BgList OnEnable shows; for a dungeon id not listed here the
        /// backgrounds are left as they are.
        /// </summary>
        private Dictionary<int, int> m_DungeonId2BgIdx = new Dictionary<int, int>()
        {
            {60003, 0 },
            {60004, 1 },
            {60005, 2 }
        };
        /// <summary>
        /// Pool of drop icons reused by position across selections; in this class it only grows,
        /// and unused entries are hidden.
        /// </summary>
        private List<ItemIconBase> m_DropItemList = new List<ItemIconBase>();
        /// <summary>
        /// -1 means no boss is selected yet.
        /// </summary>
        private int m_SelectID = -1;
        private UI3DModelShow m_ModelShow = null;
        private string m_ModelName = string.Empty;
        /// <summary>
        /// While it is zero or more, F_SetSelectMonsterID accepts only this id, so stray center
        /// events during the first layout can't select another boss.
        /// </summary>
        private int m_DefaultSelect = -1;
        /// <summary>
        /// Makes RefreshSelectMonsterBossInfo force the boss-info toggle off at most once.
        /// </summary>
        private bool ischange = false;
        /// <summary>
        /// Read once, when the component is created; SetBaseInfo reads the current dungeon id from
        /// the model again instead of using this field.
        /// </summary>
        private int m_DungeonId = DungeonMgr.GetInstance().V_Model.V_CurOblivionDungeonId;

        private MU.Entity.User V_UserModel
        {
            get
            {
                return MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel;
            }
        }

        /// <summary>
        /// Looks up the WinServermap window on first use and caches its PanelLostWorldMain; it
        /// returns null while that window isn't open.
        /// </summary>
        private PanelLostWorldMain V_MainPanel
        {
            get
            {
                if (null == m_MainPanel)
                {
                    WinServermap win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinServermap) as WinServermap;
                    if(win != null)
                        m_MainPanel = win.m_PanelLostWorldMain;
                }
                return m_MainPanel;
            }
        }
        /// <summary>
        /// Kept at zero or above by RefreshRemainCount; OnGotoBtnDown uses it to choose between the
        /// VIP prompts and entering.
        /// </summary>
        private int V_RemainCount = 0;

        private bool tempValue = false;

        void Start()
        {
            // The dungeon model is passed to Init before any event of it is bound.
            Init(DungeonMgr.GetInstance().V_Model);

            // Bound before the request below so the refresh event raised for its reply can reach
            // UpdateInfo.
            BindModel(EM_DungeonEventType.RefreshLostWorldPanelInfo, UpdateInfo);
            EventDelegate.Add(m_BossInfo.onChange, OnBossInfoToggle);

            DungeonMgr.GetInstance().V_NetLogic.F_ReqOblivionPanelInfo();

            // Built before the icons, because the delayed default selection calls SetModel, which
            // does nothing while m_ModelShow is null.
            InitModelShow();

            // Subscribed before the icons exist and the default is centered, so the first
            // centering already selects a boss.
            m_Center.onCenter += OnCenterHeadIcon;

            InitBossIconList();
            OnRefreshBossInfos();

            // The remaining count comes from the record of the dungeon's group, not of the dungeon
            // id itself.
            var dungeonBase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(m_DungeonId);
            RecordBean bean = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(dungeonBase.q_group);
            RefreshRemainCount(bean.count);
        }

        /// <summary>
        /// Shows again the render texture and model object that OnDisable hid, and shows only the
        /// background mapped to this dungeon.
        /// </summary>
        void OnEnable()
        {
            if (m_ShowTexture != null)
                m_ShowTexture.gameObject.SetActive(true);

            if (m_ModelShow != null)
                m_ModelShow.gameObject.SetActive(true);

            if (m_DungeonId2BgIdx.ContainsKey(m_DungeonId))
            {
                int idx = m_DungeonId2BgIdx[m_DungeonId];
                for (int i = 0; i < m_BgList.Count; i++)
                {
                    m_BgList[i].gameObject.SetActive(i == idx);
                }
            }
        }

        void OnDisable()
        {
            if (m_ShowTexture != null)
                m_ShowTexture.gameObject.SetActive(false);

            if (m_ModelShow != null)
                m_ModelShow.gameObject.SetActive(false);
        }

        /// <summary>
        /// The model viewer is instantiated without a parent, so it is destroyed here by hand; the
        /// timer is removed so Timer stops ticking for a dead panel.
        /// </summary>
        protected override void OnDestroy()
        {
            if (null != m_ModelShow)
            {
                GameObject.Destroy(m_ModelShow.gameObject);
                m_ModelShow = null;
            }

            if (m_TimerId != 0)
            {
                TimerHeap.DelTimer(m_TimerId);
            }
            m_TimerId = 0;
            UnBindModel(EM_DungeonEventType.RefreshLostWorldPanelInfo, UpdateInfo);
            base.OnDestroy();
        }

        private int V_RemainTime = 0;
        /// <summary>
        /// 0 means no countdown timer is running.
        /// </summary>
        private uint m_TimerId = 0;
        /// <summary>
        /// 1 while counting down to the buff's start, 0 while counting down to its end; Timer uses
        /// it to pick the label text.
        /// </summary>
        private int showType = 0;

        /// <summary>
        /// Buff times come in milliseconds and are divided by 1000 before the server time is
        /// subtracted. For example, an arise time of 120000 with a server time of 60 gives a
        /// 60-tick countdown. A nonzero arise time wins over the end time, and when both are zero
        /// the previous countdown value is kept.
        /// </summary>
        private void UpdateInfo(params object[] args)
        {
            long buffAriseTime = DungeonMgr.GetInstance().V_Model.V_OblivionBuffAriseTime;
            long buffEndTime = DungeonMgr.GetInstance().V_Model.V_OblivionBuffEndTime;
            if (buffAriseTime != 0)
            {
                TotemCountDonwTime = (int)(buffAriseTime / 1000 - BattleMgr.V_ServerTime);
                showType = 1;
            }
                
            else if (buffEndTime != 0)
            {
                TotemCountDonwTime = (int)(buffEndTime / 1000 - BattleMgr.V_ServerTime);
                showType = 0;
            }
                
            // Any running timer is dropped first, so only one countdown ticks at a time.
            if (m_TimerId != 0)
            {
                TimerHeap.DelTimer(m_TimerId);
            }
            m_TimerId = 0;
            if (TotemCountDonwTime <= 0)
                return;

            // The 1000 argument matches the one-unit decrement per call in Timer.
            m_TimerId = TimerHeap.AddTimer(0, 1000, Timer, 0);
        }

        private int TotemCountDonwTime = 0;
        /// <summary>
        /// Each call takes one from the countdown. When it reaches zero, the timer is removed and
        /// panel info is requested again, and the reply goes back through UpdateInfo, which starts
        /// the next countdown. From 3, the label shows 2 and then 1, and the third call makes the
        /// request.
        /// </summary>
        private void Timer()
        {
            // Unity's overloaded equality makes a destroyed component compare equal to null, so a
            // tick arriving after destruction does nothing.
            if (this == null || gameObject == null)
            {
                return;
            }

            TotemCountDonwTime--;
            if (TotemCountDonwTime <= 0 && m_TimerId != 0)
            {
                TimerHeap.DelTimer(m_TimerId);
                m_TimerId = 0;
                DungeonMgr.GetInstance().V_NetLogic.F_ReqOblivionPanelInfo();
                return;
            }
            string desc = showType == 1 ? Localization.Get("design_oblivion_desc3") : Localization.Get("design_oblivion_desc2");
            m_TimeLabel.text = string.Format(desc, Util.F_Time2CNString(TotemCountDonwTime));
        }

        /// <summary>
        /// The viewer renders the boss through its own camera, and that camera's texture is shown
        /// in m_ShowTexture.
        /// </summary>
        private void InitModelShow()
        {
            if (m_bossmodel_show != null)
            {
                GameObject go = GameObject.Instantiate(m_bossmodel_show);
                m_ModelShow = go.GetComponent<UI3DModelShow>();
                if (null != m_ModelShow)
                {
                    m_ShowTexture.mainTexture = m_ModelShow.V_Camera.V_Texture;
                }
            }
            else
            {
                Debuger.LogError("m_bossmodel_show 丢失");
            }
        }

        /// <summary>
        /// Creates one icon per monster listed for the main panel's selected dungeon and makes the
        /// first one the default. Centering is put off by 0.01 s so the grid layout requested here
        /// has been applied before SetDefaultSelect runs.
        /// </summary>
        private void InitBossIconList()
        {
            WinServermap server = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinServermap) as WinServermap;
            if (server != null)
            {
                List<int> monsterList = MU.Manager.DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetOblivionMonsterList(server.m_PanelLostWorldMain.V_CurSelectedDungeonId);
                if(monsterList == null)
                    return;

                for (int i = 0; i < monsterList.Count; i++)
                {
                    int id = monsterList[i];
                    CreateBossIcon(id);
                }
                if(monsterList.Count > 0)
                    m_DefaultSelect = monsterList[0];


                m_Grid.Reposition();
                m_Grid.repositionNow = true;
                Invoke("SetDefaultSelect", 0.01f);
            }
        }

        /// <summary>
        /// The icon's object name is set to the monster id, and OnCenterHeadIcon parses that name
        /// back into the id, so the two must stay in step. Only an object carrying a BossHeadIcon
        /// is recorded in m_BossHeadIcons.
        /// </summary>
        private void CreateBossIcon(int id)
        {
            GameObject go = GameObject.Instantiate(m_HeadIconPrefab);
            if (null == go)
            {
                return;
            }

            go.SetActive(true);
            go.transform.parent = m_Grid.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            go.name = id.ToString();

            BossHeadIcon icon = go.GetComponent<BossHeadIcon>();
            if (null != icon)
            {
                icon.F_SetParent(this);
                icon.F_SetScrollView(m_ScrollView);
                icon.F_Refresh(id,false);
                icon.F_Select(false);
                CMonster monsterInfo = MU.Manager.DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(id, EM_MonsterType.None);
                if (monsterInfo != null)
                {
                    icon.F_SetNameWithoutLv();
                }
                m_BossHeadIcons[id] = icon;
            }      
        }

        /// <summary>
        /// Centering the default icon fires m_Center.onCenter, and OnCenterHeadIcon then selects
        /// it.
        /// </summary>
        private void SetDefaultSelect()
        {
            List<Transform> children = m_Grid.GetChildList();
            if (children.Count > 0)
            {
                if (m_BossHeadIcons.ContainsKey(m_DefaultSelect))
                {
                    m_Center.CenterOn(m_BossHeadIcons[m_DefaultSelect].transform);
                }
            }
        }

        /// <summary>
        /// Icons are hidden rather than destroyed so SetDropItemList can reuse them.
        /// </summary>
        private void HideAllDropItemIcon()
        {
            for (int i = 0; i < m_DropItemList.Count; i++)
            {
                m_DropItemList[i].V_IsShow = false;
            }
        }


        /// <summary>
        /// sInfo is a comma-separated list of item ids, and a non-numeric entry makes int.Parse
        /// throw. Pooled icons are refilled by position, and new icons are created for any extra
        /// ids. With "101,102,103" and two pooled icons, two are refilled, one is created and the
        /// pool grows to three; a later "101" shows one icon and leaves two hidden.
        /// </summary>
        private void SetDropItemList(string sInfo)
        {
            HideAllDropItemIcon();

            string[] sIds = sInfo.Split(',');
            for (int i = 0; i < sIds.Length; i++)
            {
                int modelId = int.Parse(sIds[i]);
                if (i < m_DropItemList.Count)
                {
                    ItemIconBase itemIcon = m_DropItemList[i];
                    itemIcon.F_Refresh(modelId);
                    itemIcon.V_IsShow = true;
                }
                else
                {
                    CreateDropItemIcon(modelId);
                }
            }
            m_DropItemGrid.Reposition();
        }

        /// <summary>
        /// The new icon starts out visible because its object is activated, and it joins the pool
        /// for the next selection.
        /// </summary>
        private void CreateDropItemIcon(int modelId)
        {
            GameObject go = GameObject.Instantiate(m_DropItemPrefab);
            if (null != go)
            {
                go.SetActive(true);
                go.transform.parent = m_DropItemGrid.transform;
                go.transform.localScale = Vector3.one;
                ItemIconBase baseIcon = go.GetComponent<ItemIconBase>();
                if (null != baseIcon)
                {
                    baseIcon.F_Refresh(modelId);
                    m_DropItemList.Add(baseIcon);
                }
            }
        }

        /// <summary>
        /// Does nothing when no viewer exists or the same model name is already loaded. Monsters
        /// reported by F_IsContainLateMonster are shown with the "default_ms" model instead.
        /// </summary>
        private void SetModel(string modelName, int uiCameraId)
        {
            if (null == m_ModelShow || m_ModelName == modelName)
                return;
            if (GameResDownLoadModel.F_IsContainLateMonster(m_SelectID))
            {
                modelName = "default_ms";
            }
            string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.Monster, modelName);
            m_ModelShow.F_SetModel(path, m_ShowTexture.GetComponent<TouchRotate>(),uiCameraId);
            m_ModelName = modelName;
        }

        /// <summary>
        /// Fills the four base stat labels and then the two special attack/defense rows for the
        /// current dungeon. The description labels are the parents of the value labels and are
        /// looked up on first use.
        /// </summary>
        private void SetBaseInfo(int id)
        {
            CMonster monsterInfo = MU.Manager.DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(id, EM_MonsterType.None);
            if (monsterInfo == null)
                return;

            m_HPLabel.text = monsterInfo.q_maxhp.ToString();
            m_AttLabel.text = monsterInfo.q_attack.ToString();
            m_DefLabel.text = monsterInfo.q_defense.ToString();
            m_DodgeLabel.text = monsterInfo.q_dodge.ToString();
            if(m_SpBelmezaDescLb == null)
                m_SpBelmezaDescLb = m_SpBelmezaLabel.transform.parent.GetComponent<UILabel>();
            if (m_SpDefDescLb == null)
                m_SpDefDescLb = m_SpDefLabel.transform.parent.GetComponent<UILabel>();

            // This reads the model's current dungeon id, not the m_DungeonId captured when the
            // panel was created.
            int curId = DungeonMgr.GetInstance().V_Model.V_CurOblivionDungeonId;
            // m_DescList and this switch must cover the same dungeon ids. tips[0] is the attack
            // attribute key and tips[1] is the defense attribute key. Each dungeon uses a
            // different pair of q_belmeza_/q_def_ fields.
            if (m_DescList.ContainsKey(curId))
            {
                List<string> tips = m_DescList[curId];
                // An empty string fills the second format slot, so the description label holds
                // only the attribute name and the number sits in the child value label.
                m_SpBelmezaDescLb.text = string.Format(Localization.Get("design_oblivion_desc39"), Localization.Get(tips[0]),  string.Empty);
                m_SpDefDescLb.text = string.Format(Localization.Get("design_oblivion_desc39"), Localization.Get(tips[1]),  string.Empty);
                switch (curId)
                {
                    case 60003:
                        m_SpBelmezaLabel.text = monsterInfo.q_belmeza_3.ToString();
                        m_SpDefLabel.text = monsterInfo.q_def_3.ToString();
                        break;
                    case 60004:
                        m_SpBelmezaLabel.text = monsterInfo.q_belmeza_1.ToString();
                        m_SpDefLabel.text = monsterInfo.q_def_1.ToString();
                        break;
                    case 60005:
                        m_SpBelmezaLabel.text = monsterInfo.q_belmeza_2.ToString();
                        m_SpDefLabel.text = monsterInfo.q_def_2.ToString();
                        break;
                }
               
            }          
        }

        /// <summary>
        /// Needs the boss config for the selected id and returns without it; the monster config is
        /// optional and only drives the name sprite and the description block.
        /// </summary>
        private void RefreshSelectMonsterBossInfo()
        {
            CMonsterBoss bossInfo = MU.Manager.DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetMonsterBossInfo(m_SelectID);
            if (bossInfo == null)
                return;

            CMonster monsterInfo = MU.Manager.DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(m_SelectID, EM_MonsterType.None);
            if (monsterInfo != null)
            {
                // On the first refresh where the boss-info toggle is on, it is switched off once,
                // and ischange stops this from happening again.
                if (!ischange && m_BossInfo.value)
                {
                    m_BossInfo.value = false;
                    ischange = true;
                }
                    
                // The monster-point block is hidden for Behemoth-type monsters.
                m_MonsterPoint.gameObject.SetActive(monsterInfo.q_monster_type != (int)EM_MonsterType.Behemoth);
                var txt = m_MonsterPoint.GetComponentInChildren<UISprite>();
                txt.spriteName = bossInfo.q_name_show;
                // The sprite is resized to its size in the atlas so a new name image isn't
                // stretched to the old one's size.
                UISpriteData spriteData = txt.atlas.GetSprite(bossInfo.q_name_show);
                if (spriteData != null)
                {
                    txt.SetDimensions(spriteData.width, spriteData.height);
                }

                UILabel des = m_MonsterPoint.transform.FindChild("LblMonsterPoint").GetComponentInChildren<UILabel>();
                if (des)
                {
                    // The config text holds literal backslash-n pairs, and these are turned into
                    // real line breaks.
                    des.text = bossInfo.q_monster_desc.Replace("\\n", "\n");
                }
                   
            }
            SetModel(bossInfo.q_monster_model, bossInfo.q_monster_ui_pos);
            // An empty drop string leaves the drop icons of the previous boss as they were.
            if (!string.IsNullOrEmpty(bossInfo.q_drop_neutrality))
            {
                SetDropItemList(bossInfo.q_drop_neutrality);
            }
            SetBaseInfo(m_SelectID);
        }

        /// <summary>
        /// Hooked to the toggle's onChange, so it refills the drops for the current boss on every
        /// change of the toggle.
        /// </summary>
        public void OnBossInfoToggle()
        {
            CMonsterBoss bossInfo = MU.Manager.DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetMonsterBossInfo(m_SelectID);
            if (bossInfo != null && !string.IsNullOrEmpty(bossInfo.q_drop_neutrality))
            {
                SetDropItemList(bossInfo.q_drop_neutrality);
            }
        }

        /// <summary>
        /// 选择怪物对应的ID
        /// </summary>
        public void F_SetSelectMonsterID(int monsterId)
        {
            if (m_DefaultSelect >= 0)
            {
                if (monsterId != m_DefaultSelect)
                    return;
                m_DefaultSelect = -1;
            }

            if (m_SelectID == monsterId)
            {
                return;
            }
            // The old icon is unhighlighted before m_SelectID changes, since afterwards it could
            // no longer be found.
            if (m_BossHeadIcons.ContainsKey(m_SelectID))
            {
                m_BossHeadIcons[m_SelectID].F_Select(false);
            }
            m_SelectID = monsterId;
            if (m_BossHeadIcons.ContainsKey(m_SelectID))
            {
                m_BossHeadIcons[m_SelectID].F_Select(true);
            }
            RefreshSelectMonsterBossInfo();
        }

        /// <summary>
        /// Sets the attention mark on each icon from MonsterBossMgr's attention list, and hides the
        /// countdown label of every boss that has an entry in the dead-time dictionary.
        /// </summary>
        public void OnRefreshBossInfos()
        {
            Dictionary<int, int> bossDeadTimeDict = MonsterBossMgr.GetInstance().V_BossDeadTimeDict;
            foreach (int bossId in m_BossHeadIcons.Keys)
            {
                BossHeadIcon icon = m_BossHeadIcons[bossId];
                if (null != icon)
                {
                    if (MonsterBossMgr.GetInstance().V_AttentionList.Contains(bossId))
                    {
                        icon.F_SetAttention(true);
                    }
                    else
                    {
                        icon.F_SetAttention(false);
                    }

                    if (bossDeadTimeDict.ContainsKey(bossId))
                    {
                        icon.HideCountDownLabel();
                    }
                }
            }
        }

        /// <summary>
        /// A negative count is shown as 0; with a VIP limit of 5, a count of -1 shows "0/5". The
        /// button text depends on whether entry is free, and the number block moves and the VIP tip
        /// is hidden once the VIP count is at its maximum.
        /// </summary>
        public void RefreshRemainCount(int pCount)
        {
            V_RemainCount = pCount;
            V_RemainCount = V_RemainCount < 0 ? 0 : V_RemainCount;
            VipModel vipModel = BattleMgr.GetInstance().V_VipNetLogic.V_Model;
            m_RemainCount.text = V_RemainCount.ToString() + "/" + vipModel.F_GetOblivionEnterCount();

            bool isFree = DungeonMgr.GetInstance().V_Model.F_IsOblivionFree();
            m_BtnLabel.text = isFree ? Localization.Get("design_oblivion_desc12") : Localization.Get("design_oblivion_desc13");
            
            if (vipModel.F_IsOblivionNumMax())
            {
                m_NumParent.localPosition = new Vector3(-83.2f, -326.2f, 0);
                m_VipTipsLb.gameObject.SetActive(false);
            }
            else
            {
                m_NumParent.localPosition = new Vector3(-83.2f, -308.51f, 0);
                m_VipTipsLb.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Centered objects are icons named by monster id, so the name is parsed back into the id.
        /// The first centered icon also supplies m_GridParent, and the one-time SetGridPos shift is
        /// scheduled 0.01 s later.
        /// </summary>
        private void OnCenterHeadIcon(GameObject centerObj)
        {
            if (centerObj == null)
            {
                return;
            }

            int iconId = int.Parse(centerObj.name);
            if (m_SelectID == iconId)
            {
                return;
            }

            if (m_GridParent == null)
            {
                m_GridParent = centerObj.transform.parent;
            }

            F_SetSelectMonsterID(iconId);
            if (!m_IsFirst)
            {
                Invoke("SetGridPos", 0.01f);
                m_IsFirst = true;
            }
        }

        /// <summary>
        /// Moves the grid's parent up by 130 units; m_IsFirst lets this happen only once per panel.
        /// </summary>
        private void SetGridPos()
        {
            if (m_GridParent != null)
            {
                m_GridParent.transform.localPosition += new Vector3(0, 130, 0);
            }
        }

        /// <summary>
        /// With no entries left, it shows message 276010 when the VIP count is at its maximum;
        /// otherwise it opens the VIP buy window when VIP is open and not overdue, and the VIP tip
        /// window in the remaining cases. With entries left, the main panel checks the dungeon's
        /// property requirements before Continue runs.
        /// </summary>
        public void OnGotoBtnDown()
        {
            //没剩余数量
            if (V_RemainCount <= 0)
            {
                //vip剩余数量为0提示
                bool isvipcountfull = BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_IsOblivionNumMax();
                if (isvipcountfull)
                {
                    int msgId = 276010;
                    CSystemmessage config = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(msgId);
                    if (config != null)
                    {
                        object[] args = { config.q_system_message };
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, args, false, true);
                    }
                }
                else
                {
                    VipModel model = BattleMgr.GetInstance().V_VipNetLogic.V_Model;
                    //未开通vip权限
                    if (!model.F_IsVipOverdue()&& model.F_IsOpenVip())
                    {
                        UIManager.GetInstance().F_ShowWin(EM_WinType.WinVipBuy, true, (view) =>
                        {
                            WinVipBuy win = view as WinVipBuy;
                            win.F_ShowOblivionVipTips();

                        });
                    }
                    else
                    {
                        UIManager.GetInstance().F_ShowWin(EM_WinType.WinVipTip, true, (view) =>
                        {
                            WinVipTip win = view as WinVipTip;
                            win.F_ShowOblivionVipTips();

                        });
                    }
                }
            }
            //有挑战次数
            else
            {
                bool isMeetCondition = false;
                // isMeetCondition is filled through ref, and errorData maps each property id that
                // falls short to its required value.
                Dictionary<int, int> errorData = V_MainPanel.F_GetProperty(m_DungeonId, ref isMeetCondition);
                if (!isMeetCondition)
                {
                    string showText = string.Empty;
                    if (errorData != null)
                    {
                        foreach (var pair in errorData)
                        {
                            long v = V_UserModel.F_GetProperty((EM_Property)pair.Key);
                            // The shortfall is the requirement minus the player's current value;
                            // 500 required with 320 held gives 180.
                            int v1 = pair.Value - (int)v;
                            string spStr = Localization.Get(Util.F_GetSpDesc(pair.Key));
                            // Each line gives the required value and then the shortfall, wrapped
                            // in the NGUI color tags [ff0000] and [-], followed by a newline.
                            showText += string.Format(Localization.Get("design_oblivion_desc39"), spStr, pair.Value) + "[ff0000]" + string.Format(Localization.Get("ItemTip_Static_Delta"), v1) + "[-]" + "\n";
                        }
                    }
                    // Removes the trailing newline after the last property line.
                    showText = showText.Substring(0, showText.Length - 1);
                    Core.Panel.UIManager.GetInstance().F_ShowAlert(EM_AlertType.AlertPropertyLack, null, (alert) =>
                    {
                        PropertyLackAlert stopTip = (PropertyLackAlert)alert;
                        if (stopTip != null)
                        {
                            stopTip.F_Refresh(showText);
                        }
                    }, (type, data) =>
                    {
                        if (data != null && data.Length > 0)
                        {
                            bool result = (bool)data[0];
                            if (result)
                            {
                                Continue();
                            }
                        }

                    });
                }
                else
                {
                    Continue();
                }


            }
        }

        /// <summary>
        /// If the player is already inside a lost-world dungeon, it shows message 276007 when the
        /// current map isn't the selected oblivion dungeon, and otherwise paths to the boss; the
        /// server map window is closed in both cases. Outside such a dungeon, free entry goes
        /// straight to F_Goto, and any other case opens the enter-tips window for the selected
        /// boss.
        /// </summary>
        private void Continue()
        {
            if (DungeonMgr.GetInstance().V_Model.V_CurDungeonType == EM_DungeonType.LostWorld)
            {
                int curInMapID = DungeonMgr.GetInstance().V_Model.V_CurDungeonModuleId;
                if(curInMapID != DungeonMgr.GetInstance().V_Model.V_CurOblivionDungeonId)
                {
                    var config = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(276007);
                    if (config != null)
                    {
                        object[] args = { config.q_system_message };
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, args, false, true);
                    }
                }
                else
                {
                    CMonsterBoss monsterBossInfo = MU.Manager.DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetMonsterBossInfo(m_SelectID);
                    // The boss's center is stored in grid coordinates and is converted to a world
                    // position for pathing.
                    Vector3 pos = EntityPos.F_Grid2World(new Vector2(monsterBossInfo.q_center_x, monsterBossInfo.q_center_y));
                    BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_TraceDungeonBoss(m_DungeonId, monsterBossInfo.q_monster_map, pos, 3, OnReachBossPlace);
                }

                UIManager.GetInstance().F_CloseWin(EM_WinType.WinServermap);
            }
            else
            {
                //判断次数是否充足 普通妖魔鬼怪免费
                var isFree = DungeonMgr.GetInstance().V_Model.F_IsOblivionFree();
                if (isFree && DungeonMgr.GetInstance().V_Model.V_CurDungeonType != EM_DungeonType.LostWorld)
                {
                    F_Goto();
                    return;
                }
                // The enter tips are shown only after a boss has been selected and its config
                // exists.
                if (m_SelectID > 0)
                {
                    CMonsterBoss monsterBossInfo = MU.Manager.DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetMonsterBossInfo(m_SelectID);
                    if (monsterBossInfo != null)
                    {
                        UIManager.GetInstance().F_ShowWin(EM_WinType.WinLostWorldEnterTips, true, (view) =>
                        {
                            WinLostWorldEnterTips win = view as WinLostWorldEnterTips;
                            win.F_SetOpType(0);
                            win.V_SelectID = m_SelectID;
                        });
                    }
                }
            }
        }

        /// <summary>
        /// A dead player gets message 134005 and nothing else happens. Otherwise, auto fight is
        /// switched off, the entry or play-type change is sent for the main panel's selected
        /// dungeon, and the player paths to the boss center; OnReachBossPlace turns auto fight back
        /// on at arrival.
        /// </summary>
        public void F_Goto()
        {
            if (BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_IsDead())
            {
                CSystemmessage config = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(134005);//复活中无法寻路
                if (config != null)
                {                   
                    object[] combineItemParams = { config.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, combineItemParams, false, true);
                }
                
                return;
            }


            if (BattleMgr.GetInstance().V_UserModel.V_AutoFightState)
            {
                BattleMgr.GetInstance().V_UserModel.V_AutoFightState = false;
            }                

            // In the cross-server state outside the oblivion map, the play type is changed; in
            // every other case an enter request is sent, but only when the main panel can be
            // found.
            if (LightSocket.F_GetInstance().V_CrossServerState && !DungeonMgr.GetInstance().V_Model.F_IsInOblivionMap())
            {
                CrossServerMgr.GetInstance().V_NetLogic.F_ChangePlayType(7, V_MainPanel.V_CurSelectedDungeonId);
            }
            else
            {
                if(V_MainPanel != null)
                    CrossServerMgr.GetInstance().V_NetLogic.F_ReqEnterApplyMessage(0, 7, V_MainPanel.V_CurSelectedDungeonId);
            }
            
            CMonsterBoss monsterBossInfo = MU.Manager.DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetMonsterBossInfo(m_SelectID);
            Vector3 pos = EntityPos.F_Grid2World(new Vector2(monsterBossInfo.q_center_x, monsterBossInfo.q_center_y));
            BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_TraceDungeonBoss(m_DungeonId, monsterBossInfo.q_monster_map, pos, 3, OnReachBossPlace);
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinServermap);
        }

        public void OnClickDungeonInfoBtn()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinLostWorldTips, true);
        }

        /// <summary>
        /// Callback passed to F_TraceDungeonBoss, which runs when the player reaches the boss area.
        /// </summary>
        void OnReachBossPlace()
        {
            BattleMgr.GetInstance().V_UserModel.V_AutoFightState = true;
        }

        /// <summary>
        /// Parents of m_SpBelmezaLabel and m_SpDefLabel, looked up on first use in SetBaseInfo.
        /// </summary>
        private UILabel m_SpBelmezaDescLb;
        private UILabel m_SpDefDescLb;
        /// <summary>
        /// The values are localization keys passed through Localization.Get; the first one names
        /// the attack attribute and the second the defense attribute.
        /// </summary>
        private Dictionary<int, List<string>> m_DescList = new Dictionary<int, List<string>>()
        {
            { 60003,new List<string>(){"design_talisman_attr23","design_talisman_attr24"} },
            { 60004,new List<string>(){"design_talisman_attr19","design_talisman_attr20"} },
            { 60005,new List<string>(){"design_talisman_attr21","design_talisman_attr22"} },
        };

        /// <summary>
        /// Set after the first centered icon so SetGridPos is scheduled only once.
        /// </summary>
        private bool m_IsFirst = false;
        /// <summary>
        /// Parent of the head-icon grid, taken from the first centered icon and moved by
        /// SetGridPos.
        /// </summary>
        private Transform m_GridParent;
    }
}
