/*
 * Builds the shield skill window: one item per configured skill, laid out six per swipeable page,
 * plus a detail panel for the selected skill showing its level, cooldown, current and next effect,
 * and upgrade cost. Start builds the list from the config table and the player's learned levels,
 * plays the unlock effect for newly reachable skills, and selects a default item. Items call
 * F_SetSelectInfo to fill the detail panel. The learn button checks level and cost before sending
 * a study request. The level-change event refreshes the affected item and panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MU.Define;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Data;
using MU.Data.Config;
using MU.Common;
using MU.Tool;
using MU.UI.Base;
using MU.UI.Skillbook;

namespace MU.UI
{
    public class WinShieldSkill : BaseWindow
    {
        /// <summary>
        /// Number of skill items per page; it sets both the page count and which page each item
        /// goes to.
        /// </summary>
        const int PAGE_ITEM_COUNT = 6;

        [SerializeField]
        GameObject m_InfoGos;

        [SerializeField]
        UIScrollView m_ScrollView;

        [SerializeField]
        protected UIGrid m_Grid;

        [SerializeField]
        GameObject m_PagePrefab;

        [SerializeField]
        GameObject m_ItemPrefab;

        [SerializeField]
        UICenterOnChild m_Center;

        [SerializeField]
        UILabel m_UnlockNumLabel;

        [SerializeField]
        UILabel m_NameLabel;

        [SerializeField]
        UISprite m_Icon;

        [SerializeField]
        UILabel m_LvLabel;

        [SerializeField]
        UILabel m_DeblockLabel;

        [SerializeField]
        UILabel m_CDLabel;

        [SerializeField]
        UILabel m_CurDescLabel;

        [SerializeField]
        UILabel m_NextDescLabel;

        [SerializeField]
        GameObject m_CastItemPrefab;

        [SerializeField]
        UIGrid m_CastGrid;

        [SerializeField]
        UIButton m_LearnBtn;

        [SerializeField]
        UILabel m_LearnBtnLabel;

        [SerializeField]
        UILabel m_CurEffTitle;

        [SerializeField]
        UILabel m_NextEffTitle;

        [SerializeField]
        UIPlayAnimation m_UpLvEff;

        /// <summary>
        /// Config of the currently selected skill at its shown level; OnStudySkill reads it, so it
        /// must be set by F_SetSelectInfo first.
        /// </summary>
        CShieldSkill m_SelectCfg;

        int m_SelectId;
        /// <summary>
        /// Stays -1 until InitSkillList finds at least one skill; then it is the lowest skill id,
        /// or the first newly unlocked one.
        /// </summary>
        int m_DefaultSelectId = -1;
        /// <summary>
        /// Item views keyed by q_skill_id, used for selection, unlock effects and level-change
        /// refreshes.
        /// </summary>
        protected Dictionary<int, ShieldSkillItemView> m_SkillItems = new Dictionary<int, ShieldSkillItemView>();
        /// <summary>
        /// Pages in index order; each page's GameObject name is its index, which OnNext and OnFront
        /// parse back.
        /// </summary>
        protected List<SkillbookPage> m_PageList = new List<SkillbookPage>();

        /// <summary>
        /// Reusable pool of cost icons; entries are hidden rather than destroyed when a shorter
        /// cost list is shown.
        /// </summary>
        List<CastItemIconBase> m_CastItemList = new List<CastItemIconBase>();

        /// <summary>
        /// The button handler is registered and the list is built before the level-change event is
        /// bound, so events only reach items that already exist.
        /// </summary>
        protected override void Start()
        {
            EventDelegate.Add(m_LearnBtn.onClick, OnStudySkill);
            base.Start();

            InitSkillList();
            Init(Scence.Battle.BattleMgr.GetInstance().V_UserModel);
            BindModel(EM_PlayerEvent.ShieldSkillLvChange, OnShielSkillLvChange);
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinShieldSkill;
        }

        /// <summary>
        /// Plays the secondary-window opening effect and always allows the window to open.
        /// </summary>
        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        /// <summary>
        /// 初始化魔盾列表
        /// </summary>
        void InitSkillList()
        {
            // With no configured skills the method returns early, leaving no pages, no selection
            // and the unlock label unchanged.
            var skillCfgDic = Manager.DBMgr.GetInstance().V_ShieldConfigDB.F_GetAllShieldSkill();
            int skillCount = skillCfgDic.Count;
            if (skillCount < 1) return;

            //创建魔盾页
            List<int> skillList = new List<int>(skillCfgDic.Keys);
            // Sorting by id fixes the item order across pages, and the lowest id becomes the
            // default selection.
            skillList.Sort();
            m_DefaultSelectId = skillList[0];
            // Ceiling division, e.g. 13 skills: 13 % 6 = 1, so 13 / 6 + 1 = 3 pages; 12 skills
            // give exactly 2.
            int pageCount = (skillCount % PAGE_ITEM_COUNT == 0) ? (skillCount / PAGE_ITEM_COUNT) : (skillCount / PAGE_ITEM_COUNT + 1);
            for (int i = 0; i < pageCount; i++)
            {
                CreatePageItem(i);
            }
            List<int> learnList = new List<int>();
            int modelLv = Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_ShieldLv;
            CShieldSkill cfg = null;
            int unlockNum = 0;
            //创建魔盾item
            for (int i = 0; i < skillList.Count; i++)
            {
                int skillId = skillList[i];
                bool hasLearn = false;
                // Item index i goes on page i / 6, e.g. the seventh skill (i = 6) starts page 1.
                int pageIdx = i / PAGE_ITEM_COUNT;
                int skillLv = Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetShieldSkillLv(skillId);
                // A negative level means not learned; the item then shows the table entry from
                // F_GetAllShieldSkill, otherwise the config for the learned level.
                if (skillLv < 0)
                {
                    cfg = skillCfgDic[skillId];
                    // A skill counts as unlocked once the player's shield level reaches its
                    // required level. It is queued for the unlock effect only if it is not yet in
                    // the player's recorded unlocked set.
                    if (cfg.q_shield_level <= modelLv)
                    {
                        unlockNum++;
                        if (!Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_DeblockShieldSkills.Contains(cfg.q_skill_id) && !learnList.Contains(cfg.q_skill_id))
                        {
                            learnList.Add(cfg.q_skill_id);
                        }
                    }
                }
                else
                {
                    hasLearn = true;
                    cfg = Manager.DBMgr.GetInstance().V_ShieldConfigDB.F_GetShieldSkillCfg(skillId, skillLv);
                }
                CreateSkillItem(cfg, pageIdx, hasLearn);
            }
            // Learned skills do not add to unlockNum, so the numerator counts only unlocked but
            // unlearned skills against the total item count.
            m_UnlockNumLabel.text = string.Format("{0}/{1}", unlockNum, m_SkillItems.Count);
            //重新调整魔盾位置
            for (int i = 0; i < m_PageList.Count; i++)
            {
                m_PageList[i].F_RepositonAll();
            }
            //显示解锁动画
            if (learnList.Count > 0)
            {
                m_DefaultSelectId = learnList[0];
                for (int i = 0; i < learnList.Count; i++)
                {
                    int skillId = learnList[i];
                    if (m_SkillItems.ContainsKey(skillId))
                    {
                        m_SkillItems[skillId].F_ShowDeblockEff();
                        Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_AddDeblockShieldSkill(skillId);
                    }
                   
                }
            }

            // Selects the first newly unlocked skill if any, otherwise the lowest skill id.
            if (m_SkillItems.ContainsKey(m_DefaultSelectId))
            {
                m_SkillItems[m_DefaultSelectId].F_SetSelect(true);
            }
            m_Grid.Reposition();
        }

        /// <summary>
        /// 创建页
        /// </summary>
        /// <param name="idx"></param>
        void CreatePageItem(int idx)
        {
            // Each page is named after its index, which OnNext and OnFront rely on to find the
            // centered page's position.
            GameObject pageObj = UnityEngine.GameObject.Instantiate(m_PagePrefab);
            if (null != pageObj)
            {
                pageObj.SetActive(true);
                pageObj.name = idx.ToString();
                pageObj.transform.parent = m_Grid.transform;
                pageObj.transform.localPosition = Vector3.zero;
                pageObj.transform.localScale = Vector3.one;
                SkillbookPage page = pageObj.GetComponent<SkillbookPage>();
                if (null != page)
                {
                    m_PageList.Add(page);
                }
            }
        }

        /// <summary>
        /// 创建魔盾item
        /// </summary>
        /// <param name="cfg"></param>
        /// <param name="pageIdx"></param>
        void CreateSkillItem(CShieldSkill cfg, int pageIdx, bool hasLearn)
        {
            // Skipped if the page does not exist, and also when the prefab or its view component
            // is missing. A later item with the same q_skill_id replaces the earlier dictionary
            // entry.
            if (pageIdx < m_PageList.Count)
            {
                var page = m_PageList[pageIdx];
                GameObject itemObj = UnityEngine.GameObject.Instantiate(m_ItemPrefab);
                if (null != itemObj)
                {
                    itemObj.SetActive(true);
                    page.F_AddChild(itemObj.transform);
                    ShieldSkillItemView item = itemObj.GetComponent<ShieldSkillItemView>();
                    if (null != item)
                    {
                        item.F_SetParent(this);
                        item.F_SetHasLearn(hasLearn);
                        item.F_Refresh(cfg);
                        m_SkillItems[cfg.q_skill_id] = item;
                    }
                }
            }
        }

        /// <summary>
        /// 设置技能图标
        /// </summary>
        /// <param name="iconName"></param>
        void SetIcon(string iconName)
        {
            // An empty or null icon name leaves the previous sprite in place.
            if (!string.IsNullOrEmpty(iconName))
            {
                var path = Tool.PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, iconName);
                AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, path, false, iconName);
            }
        }

        /// <summary>
        /// 设置学习按钮状态
        /// </summary>
        /// <param name="enable"></param>
        void EnableLearnBtn(bool enable)
        {
            // Disabling also switches the label to the disabled colors, so the button looks
            // inactive as well as rejecting clicks.
            m_LearnBtn.isEnabled = enable;
            if (!enable)
            {
                m_LearnBtnLabel.color = UtilUI.BUTON_DISABLE_COLOR;
                m_LearnBtnLabel.effectColor = UtilUI.BUTON_DISABLE_OUTLINECOLOR;
            }
            else
            {
                m_LearnBtnLabel.color = UtilUI.BUTON_NORMAL_COLOR;
                m_LearnBtnLabel.effectColor = UtilUI.BUTON_OUTLINECOLOR_GREEN;
            }
        }

        /// <summary>
        /// 刷新消耗物品数据
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="modelId"></param>
        /// <param name="needNum"></param>
        void RefreshCastItemByIdx(int idx, int modelId, int needNum)
        {
            // Reuses the pooled icon at this index when it exists and creates and appends a new
            // one only when the pool is too short.
            if (idx >= m_CastItemList.Count)
            {
                GameObject castObj = UnityEngine.GameObject.Instantiate(m_CastItemPrefab);
                if (null != castObj)
                {
                    castObj.transform.parent = m_CastGrid.transform;
                    castObj.transform.localPosition = Vector3.zero;
                    castObj.transform.localScale = Vector3.one;
                    CastItemIconBase castItem = castObj.GetComponent<CastItemIconBase>();
                    if (null != castItem)
                    {
                        castItem.F_Refresh(modelId);
                        castItem.F_SetNeedNum(needNum);
                        castItem.V_IsShow = true;
                        m_CastItemList.Add(castItem);
                    }
                }
            }
            else
            {
                CastItemIconBase castItem = m_CastItemList[idx];
                castItem.V_IsShow = true;
                castItem.F_Refresh(modelId);
                castItem.F_SetNeedNum(needNum);
            }
        }

        /// <summary>
        /// 隐藏所有的cast item
        /// </summary>
        void HideAllCastItem()
        {
            for (int i = 0; i < m_CastItemList.Count; i++)
            {
                m_CastItemList[i].V_IsShow = false;
            }
        }

        /// <summary>
        /// 设置消耗货币
        /// </summary>
        /// <param name="castTxt"></param>
        void SetCastItems(string castTxt)
        {
            // Hiding first keeps icons left over from a longer previous cost list from staying
            // visible.
            HideAllCastItem();
            // Expected format is entries separated by ';', each "itemId_count". For example
            // "1001_5;1002_2" fills two icons needing 5 and 2. Malformed entries are logged and
            // skipped, and int.Parse throws on non-numeric parts.
            string[] castArr = castTxt.Split(';');
            for (int i = 0; i < castArr.Length; i++)
            {
                string item = castArr[i];
                string[] itemArr = item.Split('_');
                if (itemArr.Length < 2)
                {
                    Debuger.LogError("消耗物品配置错误:" + castTxt);
                }
                else
                {
                    int modelId = int.Parse(itemArr[0]);
                    int needNum = int.Parse(itemArr[1]);
                    RefreshCastItemByIdx(i, modelId, needNum);
                }
            }
            m_CastGrid.Reposition();
        }

        /// <summary>
        /// 消耗道具是否足够
        /// </summary>
        /// <returns></returns>
        CastItemIconBase IsCastItemEnough()
        {
            // Returns the first visible cost icon whose owned amount is short, or null when every
            // shown cost is covered.
            CastItemIconBase castItem = null;
            for (int i = 0; i < m_CastItemList.Count; i++)
            {
                castItem = m_CastItemList[i];
                if (castItem.V_IsShow && !castItem.F_IsNumEnough())
                    return castItem;
            }
            return null;
        }

        /// <summary>
        /// 显示魔盾信息
        /// </summary>
        /// <param name="cfg"></param>
        public void F_SetSelectInfo(CShieldSkill cfg)
        {
            // Clears the highlight on the previously selected item only when a different skill is
            // chosen; a null cfg leaves the panel and selection untouched.
            if (cfg != null && m_SelectId != cfg.q_skill_id)
                if (m_SkillItems.ContainsKey(m_SelectId))
                    m_SkillItems[m_SelectId].F_SetSelect(false);

            if (cfg == null) return;
            m_InfoGos.SetActive(true);
            m_SelectId = cfg.q_skill_id;
            m_SelectCfg = cfg;
            m_NameLabel.text = cfg.q_name;
            SetIcon(cfg.q_icon_id);
            m_DeblockLabel.text = string.Format(Localization.Get("shield_deblock"), cfg.q_shield_level);
            // The cooldown is divided by 1000 before formatting, e.g. 2500 is shown as 2.5.
            m_CDLabel.text = string.Format(Localization.Get("shield_CD"), cfg.q_cd/1000f);
            m_CurDescLabel.text = cfg.q_desc;

            int skillLv = Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetShieldSkillLv(m_SelectId);
            // Unlearned skills show only their base effect and first-learn cost. Learning is
            // enabled once the player's shield level meets the requirement.
            if (skillLv < 0)//未学习只显示当前效果
            {
                bool isEnableLearn = Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_ShieldLv >= cfg.q_shield_level;
                EnableLearnBtn(isEnableLearn);
                m_CurEffTitle.text = Localization.Get("shield_Title2"); 
                m_NextEffTitle.gameObject.SetActive(false);
                SetCastItems(cfg.q_item);
            }
            else
            {
                m_NextEffTitle.gameObject.SetActive(true);
                m_CurEffTitle.text = Localization.Get("shield_Title1"); 
                // Below max level, the next-level effect and its cost come from the config one
                // level up. If that row is missing, the previous next-effect text and cost icons
                // remain on screen.
                if (cfg.q_skill_level < cfg.q_max_level)
                {
                    var nextCfg = Manager.DBMgr.GetInstance().V_ShieldConfigDB.F_GetShieldSkillCfg(cfg.q_skill_id, cfg.q_skill_level + 1);
                    if (nextCfg != null)
                    {
                        m_NextDescLabel.text = nextCfg.q_desc;
                        SetCastItems(nextCfg.q_item);
                    }
                    EnableLearnBtn(true);
                }
                else //满级
                {
                    HideAllCastItem();
                    EnableLearnBtn(false);
                    m_NextEffTitle.gameObject.SetActive(false);
                }
            }
            // Unlearned skills show level 0, e.g. "0/5" instead of "-1/5".
            int skillActiveLv = (skillLv < 0) ? 0 : skillLv;
            m_LvLabel.text = string.Format("{0}/{1}", skillActiveLv, cfg.q_max_level);
        }

        /// <summary>
        /// 魔盾等级改变
        /// </summary>
        void OnShielSkillLvChange(params object[] args)
        {
            // Expects args[0] as the skill id and args[1] as the new level, both boxed ints; fewer
            // arguments are ignored.
            if (args.Length < 2) return;
            int skillId = (int)args[0];
            int newLv = (int)args[1];
            if (m_SkillItems.ContainsKey(skillId))
            {
                var cfg = Manager.DBMgr.GetInstance().V_ShieldConfigDB.F_GetShieldSkillCfg(skillId, newLv);
                m_SkillItems[skillId].F_SetHasLearn(true);
                m_SkillItems[skillId].F_Refresh(cfg);
                if (skillId == m_SelectId)
                {
                    // Only the selected skill's detail panel is refreshed, so the cost and
                    // next-level text match the new level.
                    F_SetSelectInfo(cfg);
                }
                // The level-up animation plays only for upgrades. Reaching level 1 is the first
                // learn and does not play it.
                if (newLv > 1)
                {
                    m_UpLvEff.Play(true, false);
                }
            }
        }

        /// <summary>
        /// 下一个
        /// </summary>
        public void OnNext()
        {
            GameObject obj = m_Center.centeredObject;
            if (null != obj)
            {
                // Reads the centered page's index from its name, set in CreatePageItem, and wraps
                // from the last page to the first.
                int centerIdx = int.Parse(obj.name);
                int count = m_Grid.GetChildList().Count;
                centerIdx++;
                if (centerIdx >= count)
                    centerIdx = 0;
                m_Center.CenterOn(m_Grid.GetChild(centerIdx));
            }
        }

        /// <summary>
        /// 上一个
        /// </summary>
        public void OnFront()
        {
            GameObject obj = m_Center.centeredObject;
            if (null != obj)
            {
                // Same as OnNext but stepping back, wrapping from page 0 to the last page.
                int centerIdx = int.Parse(obj.name);
                int count = m_Grid.GetChildList().Count;
                centerIdx--;
                if (centerIdx < 0)
                    centerIdx = count - 1;
                m_Center.CenterOn(m_Grid.GetChild(centerIdx));
            }
        }

        /// <summary>
        /// 学习技能
        /// </summary>
        public void OnStudySkill()
        {
            // Checks run in order: max level, then cost shortage. The study request is sent only
            // when both pass; the panel updates later through the level-change event.
            if (m_SelectCfg == null)
                return;
            if (m_SelectCfg.q_skill_level >= m_SelectCfg.q_max_level)
            {
                CSystemmessage msg = Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(219008);
                if (msg != null)
                {
                    object[] args = { msg.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, args);
                }
                return;
            }
            CastItemIconBase castItem = IsCastItemEnough();
            if (null != castItem)
            {
                CSystemmessage msg = Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(219009);
                if (msg != null)
                {
                    object[] args = { msg.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, args);
                }
                return;
            }
            Scence.Battle.BattleMgr.GetInstance().V_ShieldNetLogic.F_ReqStudySkill(m_SelectCfg.q_skill_id);
        }
    }
}
