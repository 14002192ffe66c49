/*
 * Shows a tab listing bosses as head icons that can be scrolled and centered; the centered boss's
 * name, 3D model, drop items, base stats, follow toggle and remaining count are then displayed.
 * Start builds the model viewer, subscribes to the centering event and creates one icon per
 * qualifying config entry. It then schedules SetDefaultSelect, which centers a starting icon.
 * Centering flows through OnCenterHeadIcon into F_SetSelectMonsterID and then
 * RefreshSelectMonsterBossInfo, all sharing m_SelectID, m_DefaultSelect and the icon dictionary
 * keyed by monster id. OnGotoBtnDown runs a chain of checks, each able to show a system message
 * and stop, before opening the boss item window.
 */
using System;
using System.Collections.Generic;
using Core.MVC;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence;
using MU.Scence.Battle;
using MU.Scence.GameResDownLoad.Model;
using MU.Tool;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.Boss
{
    public class PanelPrivateBoss : BaseTabPanel
    {
        /// <summary>
        /// Parent grid of the head icons; CreateBossIcon parents each new icon here and
        /// InitBossIconList repositions it afterwards.
        /// </summary>
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private UIScrollView m_ScrollView;
        /// <summary>
        /// Raises onCenter with the centered icon's GameObject, which is how scrolling changes the
        /// selected boss.
        /// </summary>
        [SerializeField]
        private UICenterOnChild m_Center;
        [SerializeField]
        private UIGrid m_DropItemGrid;
        /// <summary>
        /// Holds at most four guaranteed-drop icons, because SetMustDropItemList stops after the
        /// fourth entry.
        /// </summary>
        [SerializeField]
        private UIGrid m_MustDropItemGrid;
        [SerializeField]
        private UILabel m_NameLabel;
        /// <summary>
        /// Displays the model viewer camera's render texture, and its TouchRotate component is
        /// handed to the viewer in SetModel.
        /// </summary>
        [SerializeField]
        private UITexture m_ShowTexture;
        [SerializeField]
        private GameObject m_TipGameobj;
        [SerializeField]
        private UIToggle m_AttentionTog;
        [SerializeField]
        private GameObject m_HeadIconPrefab;
        [SerializeField]
        private GameObject m_DropItemPrefab;
        [SerializeField]
        private GameObject m_MustDropItemPrefab;
        /// <summary>
        /// Shown or hidden by OnDropItemInfoShowOrHide.
        /// </summary>
        [SerializeField]
        private GameObject m_DropInfos;

        /// <summary>
        /// Prefab that InitModelShow instantiates once, with no parent, so this panel has to toggle
        /// and destroy the instance itself.
        /// </summary>
        [SerializeField]
        private GameObject m_bossmodel_show;
        [SerializeField]
        private UILabel m_HPLabel;
        [SerializeField]
        private UILabel m_AttLabel;
        [SerializeField]
        private UILabel m_DefLabel;
        [SerializeField]
        private UILabel m_MingZhongLabel;
        [SerializeField]
        private UILabel m_DodgeLabel;

        [SerializeField]
        private UILabel m_LblFatigue;
        /// <summary>
        /// Shows "remaining/total" for the selected boss's dungeon group.
        /// </summary>
        [SerializeField]
        private UILabel m_lblCount;
        /// <summary>
        /// Viewer instance created in InitModelShow and destroyed in OnDestroy; it stays null if
        /// the prefab is missing or has no UI3DModelShow, and every user checks for that.
        /// </summary>
        private UI3DModelShow m_ModelShow;
        /// <summary>
        /// Keyed by monster id, which is also the icon GameObject's name, so OnCenterHeadIcon can
        /// turn a centered object back into a key.
        /// </summary>
        private Dictionary<int, BossHeadIcon> m_BossHeadIcons = new Dictionary<int, BossHeadIcon>();
        /// <summary>
        /// Pooled drop icons are reused across selections; SetDropItemList hides them rather than
        /// destroying them and creates more only when the list grows.
        /// </summary>
        private List<ItemIconBase> m_DropItemList = new List<ItemIconBase>();
        private List<ItemIconBase> m_MustDropItemList = new List<ItemIconBase>();
        /// <summary>
        /// -1 means nothing is selected yet; the guards in OnBossInfoBtnDown and OnGotoBtnDown
        /// treat any value of 0 or below as no selection.
        /// </summary>
        private int m_SelectID = -1;
        /// <summary>
        /// Name of the last model loaded, so SetModel can skip reloading; after a substitution it
        /// holds the substituted name.
        /// </summary>
        private string m_ModelName = string.Empty;
        /// <summary>
        /// While this is 0 or above, F_SetSelectMonsterID ignores every id except this one, so
        /// intermediate center events during the default scroll cannot select another boss; it
        /// resets to -1 once that id arrives.
        /// </summary>
        private int m_DefaultSelect = -1;

        void Start()
        {
            // The viewer must exist before any selection refresh calls SetModel, and onCenter must
            // be subscribed before the deferred CenterOn fires.
            InitModelShow();
            m_Center.onCenter += OnCenterHeadIcon;
            InitBossIconList();
            // Runs after InitBossIconList because it only updates icons already in
            // m_BossHeadIcons.
            OnRefreshBossInfos();

            // Colours the current value red with an NGUI colour tag once it reaches the maximum;
            // for example, 10 of 10 gives "[ff0000]10[-]/10", while 7 of 10 gives "7/10".
            string txt_color = BattleMgr.GetInstance().V_UserModel.bossFatigueValue >= BattleMgr.GetInstance().V_UserModel.maxFatigueValue ? "[ff0000]{0}[-]/{1}" : "{0}/{1}";
            m_LblFatigue.text = string.Format(txt_color, BattleMgr.GetInstance().V_UserModel.bossFatigueValue, BattleMgr.GetInstance().V_UserModel.maxFatigueValue);
            GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.BossFatigue);

            // At VIP level 4 or above one button object is shown and its alternate is hidden;
            // below 4 the reverse applies.
            bool isVip4 = BattleMgr.GetInstance().V_UserModel.V_VIPLevel >= 4;
            transform.FindChild("Container/btu_005").gameObject.SetActive(isVip4);
            transform.FindChild("Container/btu_005_v").gameObject.SetActive(!isVip4);
        }
        void OnEnable()
        {
            // Registers this panel with the WinMonsterBoss window when that window is open.
            WinMonsterBoss win = (WinMonsterBoss)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinMonsterBoss);
            if (null != win)
            {
                win.F_SetPersonBoss(this);
            }

            if (m_ShowTexture != null)
            {
                m_ShowTexture.gameObject.SetActive(true);
            }

            // In Unity, OnEnable runs before Start on the first activation, so m_ModelShow is
            // still null then and only later re-enables show the viewer.
            if (m_ModelShow != null)
            {
                m_ModelShow.gameObject.SetActive(true);
            }
        }
        void OnDisable()
        {
            // Hides the separately instantiated viewer together with the texture, because the
            // viewer does not sit under this panel and would otherwise stay active.
            if (m_ShowTexture != null)
            {
                m_ShowTexture.gameObject.SetActive(false);
            }

            if (m_ModelShow != null)
            {
                m_ModelShow.gameObject.SetActive(false);
            }
        }

        protected override void OnDestroy()
        {
            // The viewer was instantiated at scene root, so destroying this panel would not remove
            // it; it is destroyed here before the base cleanup runs.
            if (null != m_ModelShow)
            {
                GameObject.Destroy(m_ModelShow.gameObject);
                m_ModelShow = null;
            }
            base.OnDestroy();
        }

        private void InitModelShow()
        {
            if (m_bossmodel_show != null)
            {
                GameObject showObj = GameObject.Instantiate(m_bossmodel_show);
                m_ModelShow = showObj.GetComponent<UI3DModelShow>();
                if (null != m_ModelShow)
                {
                    // Points the display texture at the viewer camera's render target; if the
                    // prefab is missing, an error is logged and m_ModelShow stays null.
                    m_ShowTexture.mainTexture = m_ModelShow.V_Camera.V_Texture;
                }
            }
            else
            {
                Debuger.LogError("m_bossmodel_show 丢失");
            }
        }

        private void InitBossIconList()
        {
            // Reads the boss ids for page 9 from the boss config; a null list leaves the panel
            // with no icons and no default selection scheduled.
            List<int> idList = DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetPageBossInfo(9);
            if (idList == null)
                return;

            List<CMonsterBoss> cfgList = new List<CMonsterBoss>();
            int levelV = BattleMgr.GetInstance().V_UserModel.V_Level;
            for (int i = 0; i < idList.Count; ++i)
            {
                int id = idList[i];
                CMonsterBoss cfg1 = DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetMonsterBossInfo(id);
                // Keeps only bosses whose q_level_diplay is at or below the player level and whose
                // config exists.
                if (null != cfg1 && levelV >= cfg1.q_level_diplay)
                {
                    cfgList.Add(cfg1);
                }
            }

            // Icons are created in ascending q_id order, so grid order follows the config ids and
            // not the page list order.
            cfgList.Sort((CMonsterBoss cfg1, CMonsterBoss cfg2) =>
            {
                if (cfg1 != null && cfg2 != null)
                {
                    return cfg1.q_id.CompareTo(cfg2.q_id);
                }
                return 0;
            });

            for (int j = 0; j < cfgList.Count; ++j)
            {
                CMonsterBoss cfg2 = cfgList[j];
                if (null != cfg2 && levelV >= cfg2.q_level_diplay)
                {
                    // The icon key is q_monsterid rather than the page id, and later lookups by
                    // m_SelectID use this key.
                    CreateBossIcon(cfg2.q_monsterid);
                }
            }

            // Lays the grid out immediately and flags it for another layout pass; the default
            // selection is deferred by 0.01 s through Invoke so CenterOn sees final positions.
            // Invoke uses the method name string, so renaming SetDefaultSelect stops this call
            // without a compile error.
            m_Grid.Reposition();
            m_Grid.repositionNow = true;
            Invoke("SetDefaultSelect", 0.01f);
        }
        /// <summary>
        /// 创建头像
        /// </summary>
        /// <param name="id">Identifier.怪物Id</param>
        private void CreateBossIcon(int id)
        {
            // Each icon is parented under the grid with its scale and position reset, and is named
            // after the monster id so the centering callback can parse it back.
            GameObject obj = GameObject.Instantiate(m_HeadIconPrefab);
            if (null == obj)
                return;
            obj.SetActive(true);
            obj.transform.parent = m_Grid.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            obj.name = id.ToString();
            BossHeadIcon icon = obj.GetComponent<BossHeadIcon>();
            if (null != icon)
            {
                icon.F_SetParent(this);
                icon.F_SetScrollView(m_ScrollView);
                icon.F_Refresh(id, false);
                icon.F_Select(false);
                // Registered only when the prefab carries BossHeadIcon; a repeated id replaces the
                // dictionary entry.
                m_BossHeadIcons[id] = icon;
            }
        }

        /// <summary>
        /// 设置选中id
        /// </summary>
        void SetDefaultSelect()
        {
            // A positive m_TabValue on the WinMonsterBoss window wins when it matches a shown
            // icon. Otherwise the boss whose dungeon q_level_min is highest but still at or below
            // the player level is chosen.
            WinMonsterBoss win = (WinMonsterBoss)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinMonsterBoss);
            if (win != null && win.m_TabValue > 0 && m_BossHeadIcons.ContainsKey(win.m_TabValue))
            {
                m_DefaultSelect = win.m_TabValue;
            }
            else
            {
                int maxLevel = -1;
                int levelV = BattleMgr.GetInstance().V_UserModel.V_Level;
                foreach (int id in m_BossHeadIcons.Keys)
                {
                    // -2 marks a missing boss or dungeon config; since maxLevel starts at -1, such
                    // entries can never be chosen.
                    int level = -2;
                    CMonsterBoss cfg = DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetMonsterBossInfo(id);
                    if (null != cfg)
                    {
                        CDungeonBase dConfig = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(cfg.q_dungeon_id);
                        if (null != dConfig)
                        {
                            level = dConfig.q_level_min;
                        }
                    }

                    // Example: at player level 150 with dungeon minimums 100, 140 and 200, the
                    // boss at 140 is chosen. The >= comparison means that among equal minimums,
                    // the one iterated last wins.
                    if (levelV >= level && level >= maxLevel)
                    {
                        maxLevel = level;
                        m_DefaultSelect = id;
                    }
                }
            }

            // CenterOn raises onCenter, which leads to F_SetSelectMonsterID accepting this id; if
            // nothing qualified, m_DefaultSelect stays -1 and no icon is centered.
            if (m_BossHeadIcons.ContainsKey(m_DefaultSelect))
            {
                m_Center.CenterOn(m_BossHeadIcons[m_DefaultSelect].transform);
            }
        }

        /// <summary>
        /// 隐藏掉落
        /// </summary>
        private void HideAllDropItemIcon()
        {
            // Hides every pooled icon so that only those re-shown by SetDropItemList stay visible.
            for (int i = 0; i < m_DropItemList.Count; ++i)
            {
                m_DropItemList[i].V_IsShow = false;
            }
        }

        /// <summary>
        /// 隐藏BOSS掉落
        /// </summary>
        private void HideAllMustDropItemIcon()
        {
            for (int i = 0; i < m_MustDropItemList.Count; ++i)
            {
                m_MustDropItemList[i].V_IsShow = false;
            }
        }

        /// <summary>
        /// 设置掉落列表
        /// </summary>
        /// <param name="sInfo"></param>
        private void SetDropItemList(string sInfo)
        {
            // sInfo is a comma-separated list of item ids, and each entry must parse with
            // int.Parse or a FormatException is thrown. Example: "1001,1002,1003" with two pooled
            // icons refreshes those two and creates a third.
            HideAllDropItemIcon();
            string[] aInfo = sInfo.Split(',');
            for (int j = 0; j < aInfo.Length; ++j)
            {
                int val = int.Parse(aInfo[j]);
                if (j < m_DropItemList.Count)
                {
                    ItemIconBase item = m_DropItemList[j];
                    item.F_Refresh(val);
                    item.V_IsShow = true;
                }
                else
                {
                    CreateDropItemIcon(val);
                }
            }

            // Re-layout is needed because hidden and newly added icons change the grid contents.
            m_DropItemGrid.Reposition();
        }
        /// <summary>
        /// 设置BOSS掉落列表
        /// </summary>
        /// <param name="sInfo"></param>
        private void SetMustDropItemList(string sInfo)
        {
            // Works like SetDropItemList but reads only the first four entries, and extra ids are
            // ignored; for example, six ids show four icons.
            HideAllMustDropItemIcon();
            string[] aInfo = sInfo.Split(',');
            for (int j = 0; j < aInfo.Length && j < 4; ++j)
            {
                int val = int.Parse(aInfo[j]);
                if (j < m_MustDropItemList.Count)
                {
                    ItemIconBase item = m_MustDropItemList[j];
                    item.F_Refresh(val);
                    item.V_IsShow = true;
                }
                else
                {
                    CreateMustDropItemIcon(val);
                }
            }

            m_MustDropItemGrid.Reposition();
        }

        /// <summary>
        /// 创建掉落Icon
        /// </summary>
        /// <param name="modelId"></param>
        private void CreateDropItemIcon(int modelId)
        {
            // A new icon is appended to the pool, so the next SetDropItemList reuses it; its
            // position is left to the grid's Reposition.
            GameObject obj = GameObject.Instantiate(m_DropItemPrefab);
            if (null != obj)
            {
                obj.SetActive(true);
                obj.transform.parent = m_DropItemGrid.transform;
                obj.transform.localScale = Vector3.one;
                ItemIconBase item = obj.GetComponent<ItemIconBase>();
                if (null != item)
                {
                    item.F_Refresh(modelId);
                    m_DropItemList.Add(item);
                }
            }
        }
        /// <summary>
        /// 创建BOSS掉落Icon
        /// </summary>
        /// <param name="modelId"></param>
        private void CreateMustDropItemIcon(int modelId)
        {
            // Same as CreateDropItemIcon but for the guaranteed-drop grid and pool.
            GameObject obj = GameObject.Instantiate(m_MustDropItemPrefab);
            if (null != obj)
            {
                obj.SetActive(true);
                obj.transform.parent = m_MustDropItemGrid.transform;
                obj.transform.localScale = Vector3.one;
                ItemIconBase item = obj.GetComponent<ItemIconBase>();
                if (null != item)
                {
                    item.F_Refresh(modelId);
                    m_MustDropItemList.Add(item);
                }
            }
        }

        /// <summary>
        /// 设置模型
        /// </summary>
        /// <param name="modelName"></param>
        /// <param name="uiCameraId"></param>
        private void SetModel(string modelName, int uiCameraId)
        {
            // Does nothing without a viewer or when the requested name equals the one already
            // loaded; this comparison uses the name before any substitution.
            if (null == m_ModelShow || m_ModelName == modelName)
                return;

            // When GameResDownLoadModel.F_IsContainLateMonster reports the selected id, the fixed
            // model name default_ms is loaded instead, so m_SelectID must already be set before
            // this runs.
            if (GameResDownLoadModel.F_IsContainLateMonster(m_SelectID))
            {
                modelName = "default_ms";
            }

            string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.Monster, modelName);
            // The resource path is resolved from the model name, and the viewer gets the display
            // texture's TouchRotate plus the UI camera id from the boss config's q_monster_ui_pos.
            m_ModelShow.F_SetModel(path, m_ShowTexture.GetComponent<TouchRotate>(), uiCameraId);
            m_ModelName = modelName;
        }

        private void RefreshTipObj()
        {
            CMonster cMon = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(m_SelectID, EM_MonsterType.None);
            if (cMon == null)
                return;

            CMonsterBoss boss = DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetMonsterBossInfo(m_SelectID);
            if (boss == null)
                return;
        }

        /// <summary>
        /// 刷新关注状态
        /// </summary>
        private void RefreshAttentionTog()
        {
            // Copies the cached follow state of the selected icon into the toggle; with no
            // matching icon the toggle keeps its previous value.
            if (m_BossHeadIcons.ContainsKey(m_SelectID))
            {
                BossHeadIcon icon = m_BossHeadIcons[m_SelectID];
                if (null != icon)
                {
                    m_AttentionTog.value = icon.V_IsAttention;
                }
            }
        }

        /// <summary>
        /// 设置基本属性
        /// </summary>
        /// <param name="id"></param>
        private void SetBaseInfo(int id)
        {
            // Stats are written as plain integers; if the monster config is missing, the labels
            // keep the previous boss's values.
            CMonster cMoninfo = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(id, EM_MonsterType.None);
            if (cMoninfo == null)
            {
                return;
            }

            m_HPLabel.text = cMoninfo.q_maxhp.ToString();
            m_AttLabel.text = cMoninfo.q_attack.ToString();
            m_DefLabel.text = cMoninfo.q_defense.ToString();
            m_MingZhongLabel.text = cMoninfo.q_hit.ToString();
            m_DodgeLabel.text = cMoninfo.q_dodge.ToString();
        }

        /// <summary>
        /// 刷新当前选中的boss数据
        /// </summary>
        private void RefreshSelectMonsterBossInfo()
        {
            // The refresh order is name, model, drop lists, follow toggle and stats, then the
            // count label; an unknown boss id leaves everything unchanged.
            CMonsterBoss boss = DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetMonsterBossInfo(m_SelectID);
            if (null == boss)
                return;

            // Turns literal backslash-n sequences from the config into real line breaks.
            m_NameLabel.text = boss.q_map_name.Replace("\\n", "\n");
            SetModel(boss.q_monster_model, boss.q_monster_ui_pos);

            SetDropItemList(boss.q_drop_neutrality);
            SetMustDropItemList(boss.q_ensure_drop);
            RefreshTipObj();
            RefreshAttentionTog();
            SetBaseInfo(m_SelectID);
            //---次数

            CDungeonBase dConfig = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(boss.q_dungeon_id);
            // Without the dungeon config, an error is logged and the count label keeps its
            // previous text.
            if (dConfig == null)
            {
                Debug.LogError("dConfig == null");
                return;
            }

            int vip = 0;
            // Global config 1416 holds level_value pairs separated by ';'; splitting on both
            // separators gives a flat array read two entries at a time. Example: "0_2;4_5" at VIP
            // level 4 gives 5, and an unmatched level leaves 0.
            string globleV = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1416).q_string_value;
            if (!string.IsNullOrEmpty(globleV))
            {
                string[] idArray = globleV.Split('_', ';');
                for (int i = 0; idArray != null && i < idArray.Length; i += 2)
                {
                    if (BattleMgr.GetInstance().V_UserModel.V_VIPLevel == int.Parse(idArray[i]))
                    {
                        vip = int.Parse(idArray[i + 1]);
                        break;
                    }
                }
            }

            // Usage is looked up by the dungeon's group, so bosses sharing a group share one
            // count; a missing record counts as 0.
            RecordBean recordData = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(dConfig.q_group);
            int count = 0;
            if (recordData != null)
                count = recordData.wasCount;

            int totalCount = vip;
            // Example: total 5 with 2 used shows "3/5".
            m_lblCount.text = string.Format("{0}/{1}", totalCount - count, totalCount);
        }

        #region interface

        /// <summary>
        /// 设置选中怪物ID
        /// </summary>
        /// <param name="monsterId"></param>
        public void F_SetSelectMonsterID(int monsterId)
        {
            // While a default selection is pending, only that id is accepted; the first match
            // clears the gate so later centering selects freely.
            if (m_DefaultSelect >= 0)
            {
                if (monsterId != m_DefaultSelect)
                {
                    return;
                }
                else
                {
                    m_DefaultSelect = -1;
                }
            }

            // Re-centering the current boss returns early, which avoids reloading the model and
            // the lists.
            if (m_SelectID == monsterId)
                return;

            // Clears the highlight on the old icon before highlighting the new one, so at most one
            // icon appears selected.
            if (m_BossHeadIcons.ContainsKey(m_SelectID))
            {
                m_BossHeadIcons[m_SelectID].F_Select(false);
            }
            m_SelectID = monsterId;
            if (m_BossHeadIcons.ContainsKey(m_SelectID))
            {
                m_BossHeadIcons[m_SelectID].F_Select(true);
            }

            // m_SelectID is already updated here, which SetModel and the config lookups rely on.
            RefreshSelectMonsterBossInfo();
        }

        /// <summary>
        /// 刷新boss信息
        /// </summary>
        public void OnRefreshBossInfos()
        {
            // Sets each icon's follow flag from MonsterBossMgr's attention list. Revive time is
            // refreshed only for ids present in the dead-time dictionary, so other icons keep what
            // they last showed.
            Dictionary<int, int> timeInfo = MonsterBossMgr.GetInstance().V_BossDeadTimeDict;
            foreach (var key in m_BossHeadIcons.Keys)
            {
                BossHeadIcon icon = m_BossHeadIcons[key];
                if (null != icon)
                {
                    if (MonsterBossMgr.GetInstance().V_AttentionList.Contains(key))
                    {
                        icon.F_SetAttention(true);
                    }
                    else
                    {
                        icon.F_SetAttention(false);
                    }

                    if (timeInfo.ContainsKey(key))
                    {
                        icon.F_RefreshReviveTime(timeInfo[key]);
                    }
                }
            }
        }

        /// <summary>
        /// 关注BOSS
        /// </summary>
        /// <param name="bossId"></param>
        /// <param name="isAttention"></param>
        public void OnAttentionBoss(int bossId, bool isAttention)
        {
            // Ids with no icon on this panel are ignored; the toggle is re-synced only when the
            // changed boss is the selected one.
            if (!m_BossHeadIcons.ContainsKey(bossId))
                return;

            BossHeadIcon icon = m_BossHeadIcons[bossId];
            if (null != icon)
            {
                icon.F_SetAttention(isAttention);
            }

            if (bossId == m_SelectID)
            {
                RefreshAttentionTog();
            }
        }

        #endregion interface

        private void OnAttentionInfo(params object[] args)
        {
            if (args.Length < 2)
                return;
            int id = (int)args[0];
            bool isAtt = (bool)args[1];
            BossHeadIcon icon = m_BossHeadIcons[id];
            if (null != icon)
            {
                icon.F_SetAttention(isAtt);
            }

            if (id == m_SelectID)
            {
                RefreshAttentionTog();
            }
        }

        #region btn lis

        private void OnCenterHeadIcon(GameObject centerObj)
        {
            int id = 0;
            // Icon names are monster ids; a centered object whose name is not an integer is
            // ignored.
            if (int.TryParse(centerObj.name, out id))
            {
                F_SetSelectMonsterID(id);
            }
        }

        /// <summary>
        /// 关注Toggle
        /// </summary>
        /// <param name="val"></param>
        public void OnAttentionBtnDown(bool val)
        {
            // A request goes out only when the toggle value differs from the icon's cached state,
            // so writing the same value back, as RefreshAttentionTog does, sends nothing; the
            // icon's state itself is not changed here.
            if (m_BossHeadIcons.ContainsKey(m_SelectID))
            {
                BossHeadIcon icon = m_BossHeadIcons[m_SelectID];
                if (null != icon)
                {
                    if (val != icon.V_IsAttention)
                    {
                        MonsterBossMgr.GetInstance().V_NetLogic.F_ReqBossAttention(m_SelectID, val);
                    }
                }
            }
        }

        /// <summary>
        /// 杀怪日志
        /// </summary>
        public void OnBossInfoBtnDown()
        {
            if (m_SelectID <= 0)
                return;
            // The callback fills the tip with the selected id and then requests that boss's kill
            // log.
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.BossInfoTip, null, (BaseAlert view) =>
                {
                    BossInfoTip tip = (BossInfoTip)view;
                    tip.F_Refresh(m_SelectID);
                    MonsterBossMgr.GetInstance().V_NetLogic.F_ReqBossKillLog(m_SelectID);
                });
        }

        /// <summary>
        /// 查看
        /// </summary>
        public void OnGotoBtnDown()
        {
            // Each check below shows its own system message and returns; the item window opens
            // only if all of them pass.
            if (m_SelectID <= 0)
                return;

            //================挂了
            if (BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_IsDead())
            {
                CSystemmessage dialog = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(134005);
                if (dialog != null)
                {
                    object[] tipsStyle = new object[] { dialog.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, tipsStyle);
                }
                return;
            }

            // Blocks when the VIP level is below 4, or when F_IsVipOverdue returns false.
            if (BattleMgr.GetInstance().V_UserModel.V_VIPLevel < 4 || 
                ! BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_IsVipOverdue())
            {
                CSystemmessage systemM = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(250001);
                if (null != systemM)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { systemM.q_system_message });
                }
                return;
            }

            CGlobal global1 = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1423);
            if (null != global1)
            {
                // Global configs 1423 and 1424 hold ';'-separated map ids, and each is compared as
                // a string with the current map id.
                string[] value = global1.q_string_value.Split(';');
                if (null != value && value.Length > 0)
                {
                    foreach (string str in value)
                    {
                        if (str.CompareTo(SceneMgr.GetInstance().V_CurrentMapId.ToString()) == 0)
                        {
                            CSystemmessage systemM = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(214026);
                            if (null != systemM)
                            {
                                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { systemM.q_system_message });
                            }

                            return;
                        }
                    }
                }
            }

            CGlobal global2 = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1424);
            if (null != global2)
            {
                string[] value = global2.q_string_value.Split(';');
                if (null != value && value.Length > 0)
                {
                    foreach (string str in value)
                    {
                        if (str.CompareTo(SceneMgr.GetInstance().V_CurrentMapId.ToString()) == 0)
                        {
                            CSystemmessage systemM = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(174001);
                            if (null != systemM)
                            {
                                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { systemM.q_system_message });
                            }

                            return;
                        }
                    }
                }
            }

            CMonsterBoss bossInfo = DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetMonsterBossInfo(m_SelectID);
            if (null != bossInfo)
            {
                CDungeonBase dungeonCfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(bossInfo.q_dungeon_id);
                if (null != dungeonCfg)
                {
                    // Below the dungeon's minimum level, minimums up to 370 show message 250007
                    // with the full level, while higher ones show 250008 with the level minus 370.
                    // Example: a minimum of 400 puts "30" into the [#s1] placeholder.
                    if (BattleMgr.GetInstance().V_UserModel.V_Level < dungeonCfg.q_level_min)
                    {
                        CSystemmessage systemM = null;
                        string str = null;
                        bool canTransfer = true;

                        if (dungeonCfg.q_level_min <= 370)
                        {
                            systemM = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(250007);
                        }
                        else
                        {
                            systemM = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(250008);
                            canTransfer = false;
                        }

                        if (null != systemM)
                        {
                            str = systemM.q_system_message;
                            string div = null;
                            if (canTransfer)
                            {
                                div = dungeonCfg.q_level_min.ToString();
                            }
                            else
                            {
                                div = (dungeonCfg.q_level_min - 370).ToString();
                            }

                            str = str.Replace("[#s1]", div);

                            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { str });
                        }
                        return;
                    }

                    // Parses global config 1416 the same way as RefreshSelectMonsterBossInfo, so
                    // the gate and the count label agree.
                    int vip = 0;
                    string globleV = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1416).q_string_value;
                    if (!string.IsNullOrEmpty(globleV))
                    {
                        string[] idArray = globleV.Split('_', ';');
                        for (int i = 0; idArray != null && i < idArray.Length; i += 2)
                        {
                            if (BattleMgr.GetInstance().V_UserModel.V_VIPLevel == int.Parse(idArray[i]))
                            {
                                vip = int.Parse(idArray[i + 1]);
                                break;
                            }
                        }
                    }

                    RecordBean recordData = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(dungeonCfg.q_group);
                    // Blocks when the remaining count is 0 or below; with no record at all,
                    // nothing is blocked. VIP level 9 and above gets message 250005, and lower
                    // levels get 250006.
                    if (recordData != null && vip - recordData.wasCount <= 0)
                    {
                        int typeId = BattleMgr.GetInstance().V_UserModel.V_VIPLevel >= 9 ? 250005 : 250006;
                        CSystemmessage systemM = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(typeId);
                        if (null != systemM)
                        {
                            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { systemM.q_system_message });
                        }
                        return;
                    }
                }
            }

            // The callback reads m_SelectID when the window is ready, not when the button was
            // pressed.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinPrivateBossItem, true, (BaseWindow baseWin) =>
                {
                    WinPrivateBossItem win = baseWin as WinPrivateBossItem;
                    if (win)
                        win.F_Refresh(m_SelectID);
                });
        }

        public void OnClickBossKillInfor()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinBossKillInfor3);
        }

        private void OnReachBossPlace()
        {
            BattleMgr.GetInstance().V_UserModel.V_AutoFightState = true;
        }

        /// <summary>
        /// Shows or hides the drop info object, then re-runs the full refresh for the selected
        /// boss.
        /// </summary>
        public void OnDropItemInfoShowOrHide(bool click)
        {
            if (click)
            {
                m_DropInfos.SetActive(true);
            }
            else
            {
                m_DropInfos.SetActive(false);
            }

            RefreshSelectMonsterBossInfo();
        }

        #endregion btn lis
    }
}
