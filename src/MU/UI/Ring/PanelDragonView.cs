/*
 * Drives a tab panel that lists dragons and shows the selected one's 3D model inside a separately
 * loaded environment, along with its skills, stage attributes and the exp needed to unlock or
 * upgrade it. F_Init reads the player's dragon data from EragonMgr and picks a starting dragon.
 * F_Refresh redraws after data changes, and list clicks arrive through F_OnSelectDragon. Each
 * redraw runs in a fixed order: RefreshDragonItems reloads data, SetSelectedBtn sets the
 * selection, m_CurCfg and the model, SetSkills reads m_CurCfg, then RefreshAttrDesc calls
 * SetAttributes, which resets m_CurCfg and m_NextCfg before its exp checks read them. Dragon ids
 * are 1-based, and id n uses list slot n - 1.
 */
namespace MU.UI.Ring
{
    using UnityEngine;
    using System.Collections.Generic;
    using Core.Panel;
    using MU;
    using MU.Data.Net;
    using System;
    using Core.Asset;
    using MU.UI.Skillbook;
    using MU.Scence.Battle;
    using MU.Manager;
    using MU.Data.Config;
    using Core.MVC;
    using MU.UI.SelRole;
    using MU.Common;
    using MU.Tool;

    /// <summary>
    /// Dragon tab panel. Selection, loaded models and grade configs are kept in fields shared by
    /// the refresh methods, so the refresh steps must run in the order shown in F_Refresh.
    /// </summary>
    public class PanelDragonView : BaseTabPanel
    {
        #region EnviModel

        /// <summary>
        /// Environment scene instance loaded by F_ShowEnviView. It is destroyed on replacement, on
        /// F_Close and on OnDestroy.
        /// </summary>
        private GameObject m_EnviObj = null;
        /// <summary>
        /// Owning window, set in F_Init; F_Close asks it to close.
        /// </summary>
        private WinDragonView m_WinDragonView = null;
        #endregion

        #region DragonList

        #region Buttons

        [SerializeField]
        private UIButton m_UpgradeBtn = null;
        [SerializeField]
        private GameObject m_UpgradeBtnEffect = null;
        [SerializeField]
        private GameObject m_UpgradeDisBtn = null;
        [SerializeField]
        private GameObject m_DecomposeDotObj = null;
        [SerializeField]
        private GameObject m_DragonUpdradeDotObj = null;
        #endregion
        [SerializeField]
        private UITexture m_BlurTex = null;
        [SerializeField]
        public List<DragonTypeItem> m_DragonTypeItemList = null;
        #endregion

        #region Prefabs

        [SerializeField]
        private TouchRotate m_ShowRotate = null;

        [SerializeField]
        private GameObject m_SkillItemPrefab = null;

        #endregion

        #region Grids

        [SerializeField]
        private UIGrid m_SkillGrid = null;

        #endregion

        #region Description

        [SerializeField]
        private UISprite m_DragonName = null;

        [SerializeField]
        private UILabel m_DragonExp = null;
        [SerializeField]
        private UILabel m_DragonStageChinese = null;
        [SerializeField]
        private UISprite m_DragonStageBG = null;

        [SerializeField]
        private GameObject m_AttributeLockGO = null;
        [SerializeField]
        private UILabel m_Condition1 = null;
        [SerializeField]
        private DragonUpgradeItem m_Condition2 = null;
        [SerializeField]
        private UILabel m_AttrTitle = null;

        [SerializeField]
        private GameObject m_AttributeUnlockGO = null;
        [SerializeField]
        private GameObject m_AttrItemPrefab = null;
        [SerializeField]
        private UIGrid m_AttrGrid = null;
        [SerializeField]
        private GameObject m_AttrMaxTip = null;

        [SerializeField]
        private UISprite m_AttrBackground = null;

        #region dragonAction
        /// <summary>
        /// Child of the environment named DragonSpawnRoot; loaded models are parented here so they
        /// appear in the environment scene.
        /// </summary>
        private Transform m_DragonSpawnRoot = null;
        private GameObject m_DragonModelObj = null;
        /// <summary>
        /// Random-action component on the current model, added if the prefab lacks it;
        /// DelayPlayAnimation replays its action after an unlock.
        /// </summary>
        private DragonRandAction dragonAnimation;
        #endregion

        [SerializeField]
        private GameObject m_UnlockEffectGO1 = null;
        [SerializeField]
        private GameObject m_UnlockEffectGO2 = null;
        [SerializeField]
        private GameObject m_UpgradeEffectGO = null; 
        #endregion
        /// <summary>
        /// Pooled skill icons: SetSkills reuses them by index, creates more when needed and leaves
        /// surplus icons hidden.
        /// </summary>
        private List<EragonSkillItemIcon> m_SkillIcons = new List<EragonSkillItemIcon>();
        /// <summary>
        /// Pooled attribute rows; slot 0 is the stage row written by SetAttributes, the rest are
        /// attribute rows.
        /// </summary>
        private List<DragonAttrItem> m_AttrItemList = new List<DragonAttrItem>();


        [SerializeField]
        private GameObject m_AttrPreviewGO = null;

        /// <summary>
        /// Player dragon data from the model: owned dragons in list and the shared dragonGradeExp
        /// used for every upgrade check. Methods that call GetUpgradedDragon need it to be
        /// non-null.
        /// </summary>
        private ResGetGragonInfoMessage m_DragonInfo = null;
        /// <summary>
        /// 1-based id of the selected dragon, not a list index.
        /// </summary>
        private int currentSelectDragon = 0;

        /// <summary>
        /// Grade config of the selected dragon. SetSelectedBtn sets it (step 1 if not owned) and
        /// SetSkills reads it, then SetAttributes overwrites it with the displayed step, which
        /// DelayPlayAnimation later reads.
        /// </summary>
        private CDragonGrade m_CurCfg = null;
        /// <summary>
        /// Next-grade config; only updated by SetAttributes when the dragon is not at full level,
        /// so in other cases it keeps an earlier value.
        /// </summary>
        private CDragonGrade m_NextCfg = null;

        //龙模型加载状态
        private string m_TargetDragonLoad = string.Empty;

        /// <summary>
        /// 解锁的技能列表
        /// </summary>
        private List<int> m_UnlockList = new List<int>();

        /// <summary>
        /// For a locked dragon, true shows unlock conditions and false shows the attribute preview;
        /// F_ShowAttributePreview toggles it and selecting an owned dragon resets it to true.
        /// </summary>
        private bool isShowUnlockCondition = true;

        void Start()
        {

        }

        //初始化龙列表
        void InitDragonItemList()
        {
            // Dragons that can be unlocked now. The start selection is the higher of the highest
            // owned id and the first unlockable id, e.g. owned up to 3 with [4] unlockable selects
            // 4; with none unlockable the first candidate is 1.
            List<int> checkList = EragonMgr.GetInstance().V_Model.F_CheckDragonCanUnlock();
            currentSelectDragon = Mathf.Max(GetUpgradedDragon(),checkList.Count ==0 ? 1 : checkList[0]);
            // Items are refreshed first so V_CurStep is current when SetSelectedBtn reads it; the
            // id is turned back into a 0-based slot index.
            RefreshDragonItems();
            SetSelectedBtn(currentSelectDragon - 1);
            SetSkills();            
            RefreshAttrDesc();
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        /// <param name="unlockList">技能解锁的列表</param>
        /// <param name="updateSkill">是否重新刷新技能</param>
        public void F_Refresh(List<int> unlockList,bool updateSkill = false,bool unlockNewDragon = false)
        {
            //解锁的技能列表
            m_UnlockList.Clear();
            // A null list just leaves no skills marked as newly unlocked.
            if (unlockList != null)
            {
                m_UnlockList.AddRange(unlockList);
            }
            RefreshDragonItems();
            // With unlockNewDragon the selection and model are left as they are and only the
            // unlock effects play.
            SetSelectedBtn(currentSelectDragon - 1,unlockNewDragon);
            SetSkills();            
            RefreshAttrDesc();
        }

        /// <summary>
        /// 取得已解锁的最大龙ID
        /// </summary>
        /// <returns></returns>
        private int GetUpgradedDragon()
        {
            // Starts at 1, so an empty list still yields 1 and dragon 1 is treated as available;
            // otherwise the result is the largest dragonId in the owned list.
            int minDragonID = 1;

            for (int i = 0; i < m_DragonInfo.list.Count; i++)
            {
                if (m_DragonInfo.list[i].dragonId > minDragonID)
                {
                    minDragonID = m_DragonInfo.list[i].dragonId;
                }
            }

            return minDragonID;
        }

        /// <summary>
        /// 点击选择按钮
        /// </summary>
        /// <param name="obj"></param>
        public void F_OnSelectDragon(GameObject obj)
        {
            // The clicked object's name carries the 0-based slot after the first '_', e.g. a name
            // like "X_2" selects slot 2, i.e. dragon 3. Names with no '_' are ignored; int.Parse
            // throws on a non-numeric part.
            var temp = obj.name.Split('_');
            if (temp.Length < 2) return;
            var index = int.Parse(temp[1]);
            SetSelectedBtn(index);
            SetSkills();            
            RefreshAttrDesc();
        }

        /// <summary>
        /// Fills the right-hand description for currentSelectDragon. Owned dragons (id at or below
        /// the highest owned) show stage attributes and the upgrade button. Locked dragons show
        /// either unlock conditions or an attribute preview at max stage, depending on
        /// isShowUnlockCondition.
        /// </summary>
        private void RefreshAttrDesc()
        {
            m_DragonName.spriteName = currentSelectDragon.ToString();
            m_DragonName.MakePixelPerfect();
            int maxDragonID = GetUpgradedDragon();
            //当前选中龙的ID小于已解锁的最大的龙ID则显示属性
            m_UpgradeBtnEffect.SetActive(false);
            m_DragonUpdradeDotObj.SetActive(false);
            m_AttrPreviewGO.SetActive(false);

            if (currentSelectDragon <= maxDragonID)
            {
                // Resets the preview toggle so the next locked dragon opens on its unlock
                // conditions.
                isShowUnlockCondition = true;
                m_AttrMaxTip.SetActive(true);

                //如果是满级的话
                if (m_DragonTypeItemList[currentSelectDragon - 1].F_IsFullLv())
                {
                    m_AttributeLockGO.gameObject.SetActive(false);
                    m_AttributeUnlockGO.gameObject.SetActive(true);
                    // Full level: only current-stage values are shown, and m_NextCfg is left
                    // unchanged.
                    SetAttributes(currentSelectDragon, m_DragonTypeItemList[currentSelectDragon - 1].V_CurStep, true);
                    //如果龙为满级的话，则将升级按钮隐藏
                    m_UpgradeBtn.gameObject.SetActive(false);
                    m_UpgradeDisBtn.SetActive(true);
                    m_DragonExp.text = Localization.Get("design_dragon_exp_max");
                }
                else
                {
                    m_AttributeLockGO.gameObject.SetActive(false);
                    m_AttributeUnlockGO.gameObject.SetActive(true);
                    // SetAttributes must run before the exp check because it loads m_NextCfg for
                    // step + 1.
                    SetAttributes(currentSelectDragon, m_DragonTypeItemList[currentSelectDragon - 1].V_CurStep, false);

                    // Upgrade is offered when the shared dragon exp reaches the next grade's
                    // q_dragon_core, e.g. 250 exp against a cost of 200.
                    if (m_DragonInfo.dragonGradeExp >= m_NextCfg.q_dragon_core)
                    {
                        m_UpgradeBtn.gameObject.SetActive(true);
                        m_DragonUpdradeDotObj.SetActive(true);
                        m_UpgradeDisBtn.SetActive(false);
                    }
                    else
                    {
                        m_UpgradeBtn.gameObject.SetActive(false);
                        m_UpgradeDisBtn.SetActive(true);
                    }

                    // NGUI color markup: the current exp is drawn near-white when it covers the
                    // cost and red otherwise, giving text like "120/200" with 120 in red.
                    string format = m_DragonInfo.dragonGradeExp >= m_NextCfg.q_dragon_core ? "[FFFFFEFF]{0}[-]" : "[FF0000FF]{0}[-]";
                    m_DragonExp.text = string.Format(format, m_DragonInfo.dragonGradeExp) + "/" + m_NextCfg.q_dragon_core;
                }

                m_AttrTitle.text = Localization.Get("design_eragon_desc10");
                this.m_UpgradeBtn.GetComponentInChildren<UILabel>(true).text = Localization.Get("UpgradeBtn_Static_Dragon2");
                m_UpgradeDisBtn.GetComponentInChildren<UILabel>(true).text = Localization.Get("UpgradeBtn_Static_Dragon2");


                m_DragonStageChinese.gameObject.SetActive(true);
                string curLabel = string.Empty;
                // In the chs version, the step is converted by Util.ChangeNumToChinesNum and each
                // character is put on its own line, giving vertical text followed by the localized
                // suffix. Other versions show the suffix, a line break and the numeric step.
                if (VersionManager.V_CurVersion == VersionType.chs)
                {
                    //中文情况
                    char[] tempArr = Util.ChangeNumToChinesNum(m_DragonTypeItemList[currentSelectDragon - 1].V_CurStep).ToCharArray();
                    foreach (char ch in tempArr)
                    {
                        curLabel += ch + "\n";
                    }
                    m_DragonStageChinese.text = curLabel + Localization.Get("UILabel_PanelDragonView");
                }
                else
                {
                    //中文以外的情况
                    curLabel = m_DragonTypeItemList[currentSelectDragon - 1].V_CurStep.ToString();
                    m_DragonStageChinese.text = Localization.Get("UILabel_PanelDragonView") + "\n" + curLabel;
                }
                // The stage background sprite is turned off and back on in the same call.
                m_DragonStageBG.enabled = false;
                m_DragonStageBG.enabled = true;
            }
            else
            {
                // Locked dragon: the preview button is shown so the player can switch between
                // conditions and preview.
                m_AttrPreviewGO.SetActive(true);

                if (isShowUnlockCondition)
                {
                    m_AttributeLockGO.gameObject.SetActive(true);
                    m_AttributeUnlockGO.gameObject.SetActive(false);
                    m_UpgradeBtn.gameObject.SetActive(false);
                    m_UpgradeDisBtn.SetActive(true);
                    m_AttrTitle.text = Localization.Get("design_eragon_desc39");
                    m_AttrPreviewGO.GetComponentInChildren<UILabel>().text = Localization.Get("design_eragon_desc40");
                }
                else
                {
                    m_AttributeLockGO.gameObject.SetActive(false);
                    m_AttributeUnlockGO.gameObject.SetActive(true);
                    // Preview mode shows the dragon's values at V_MaxStep without the stage row
                    // (isPreview) and hides the max tip.
                    SetAttributes(currentSelectDragon, m_DragonTypeItemList[currentSelectDragon - 1].V_MaxStep, true, true);
                    m_UpgradeBtn.gameObject.SetActive(false);
                    m_UpgradeDisBtn.SetActive(true);                    
                    m_AttrMaxTip.SetActive(false);
                    m_AttrTitle.text = Localization.Get("design_eragon_desc38");
                    m_AttrPreviewGO.GetComponentInChildren<UILabel>().text = Localization.Get("design_eragon_desc41");
                }
                
                // Unlock requirements come from the dragon's grade-1 config.
                CDragonGrade cfg = DBMgr.GetInstance().V_EragonGradeDB.F_GetDragonGrade(currentSelectDragon, 1);
                if (cfg != null)
                {
                    // The one-argument lookup uses q_dragon_unlock; the condition text is set only
                    // when that config exists, otherwise the label keeps its previous text.
                    CDragonGrade forntcfg = DBMgr.GetInstance().V_EragonGradeDB.F_GetDragonGrade(cfg.q_dragon_unlock);
                    if (forntcfg != null)
                    {
                        m_Condition1.text = Localization.Get("design_dragon_unlock_desc_" + currentSelectDragon);
                    }
                    int itemId = 0;
                    int itemCount = 0;
                    // q_need_item holds "itemId_count", e.g. "5001_3" needs 3 of item 5001. Both
                    // parts are required: int.Parse throws on a missing or non-numeric part.
                    string[] str = cfg.q_need_item.Split('_');
                    itemId = int.Parse(str[0]);
                    itemCount = int.Parse(str[1]);

                    m_Condition2.F_Refresh(itemId);
                    m_Condition2.F_SetNeedNum(itemCount);
                    m_Condition2.V_IsShow = true;
                    // Gives the condition item a reference back to this panel.
                    m_Condition2.m_PanelDragonView = this;
                    
                    // The shared button doubles as the unlock button when the model reports this
                    // dragon as unlockable, and its effect is shown as well.
                    if(EragonMgr.GetInstance().V_Model.F_CheckDragonCanUnlock().Contains(currentSelectDragon))
                    {
                        m_UpgradeBtn.gameObject.SetActive(true);
                        m_UpgradeBtnEffect.SetActive(true);
                        m_UpgradeDisBtn.SetActive(false);
                    }
                    // Unlock exp is compared with the grade-1 cost, using the same near-white or
                    // red coloring as the upgrade case.
                    string format = m_DragonInfo.dragonGradeExp >= cfg.q_dragon_core ? "[FFFFFEFF]{0}[-]" : "[FF0000FF]{0}[-]";
                    m_DragonExp.text = string.Format(format, m_DragonInfo.dragonGradeExp) + "/" + cfg.q_dragon_core;
                }
                // Locked dragons show the Dragon1 text on both buttons; owned dragons show
                // Dragon2.
                this.m_UpgradeBtn.GetComponentInChildren<UILabel>(true).text = Localization.Get("UpgradeBtn_Static_Dragon1");
                m_UpgradeDisBtn.GetComponentInChildren<UILabel>(true).text = Localization.Get("UpgradeBtn_Static_Dragon1");

                m_DragonStageChinese.gameObject.SetActive(false);
            }
        }

        //刷项龙条目状态
        private void RefreshDragonItems()
        {
            // Reloads the player data before anything else so all checks below use the latest exp
            // and owned list.
            m_DragonInfo = EragonMgr.GetInstance().V_Model.V_Info;
            List<CDragonGrade> dragonList = DBMgr.GetInstance().V_EragonGradeDB.F_GetDragonList();

            int upgradedID = GetUpgradedDragon();
            bool canUpgrade = FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(Define.EM_FunctionType.Dot_EragonUpgrade1);

            List<int> checkList = EragonMgr.GetInstance().V_Model.F_CheckDragonCanUnlock();

            // Configured dragons beyond the number of UI slots are skipped.
            for (int i = 0; i < dragonList.Count; i++)
            {
                if (i < m_DragonTypeItemList.Count)
                {
                    PlayerDragonInfo dragonInfo = EragonMgr.GetInstance().V_Model.GetDragonInfo(dragonList[i].q_dragon_id);

                    m_DragonTypeItemList[i].F_Refresh(dragonList[i], dragonInfo);
                    // The red dot is cleared first and set again only for owned dragons with a
                    // next grade.
                    m_DragonTypeItemList[i].F_ShowRedDot(false);

                    if (dragonInfo != null)
                    {
                        // Next grade of an owned dragon; at the top grade this is null and the dot
                        // stays off.
                        CDragonGrade cfg = DBMgr.GetInstance().V_EragonGradeDB.F_GetDragonGrade(dragonList[i].q_dragon_id, dragonInfo.grade + 1);
                        if (cfg != null )
                        {
                            // Red dot when shared exp covers the next grade's cost, the dragon is
                            // not full level, and its id is positive and within the highest owned
                            // id.
                            m_DragonTypeItemList[i].F_ShowRedDot(m_DragonInfo.dragonGradeExp >= cfg.q_dragon_core &&
                                !m_DragonTypeItemList[i].F_IsFullLv() &&
                                m_DragonTypeItemList[i].V_DragonID <= upgradedID && m_DragonTypeItemList[i].V_DragonID > 0);
                        }
                    }

                    // Marks slots whose dragon the model reports as unlockable.
                    m_DragonTypeItemList[i].F_SetCanUnlock(checkList.Contains(dragonList[i].q_dragon_id));
                }
            }

            m_DragonTypeItemList[m_DragonTypeItemList.Count - 1].F_SetLast();
            // The decompose button's dot follows the function-open tip state for
            // Dot_EragonUpgrade2.
            bool ResolveCanUpgrade = FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(Define.EM_FunctionType.Dot_EragonUpgrade2);
            m_DecomposeDotObj.SetActive(ResolveCanUpgrade);
        }

        protected override void OnDestroy()
        {
            // The environment instance is not a child of this panel, so it is destroyed here with
            // the panel.
            if (null != m_EnviObj)
            {
                Destroy(m_EnviObj);
            }
            base.OnDestroy();
        }

        /// <summary>
        /// 隐藏所有技能图标
        /// </summary>
        private void HideAllSkillIcons()
        {
            for (int i = 0; i < m_SkillIcons.Count; i++)
            {
                // Icons are hidden, not destroyed, so SetSkills can reuse them.
                m_SkillIcons[i].F_HideUnLockEff();
                m_SkillIcons[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 刷新龙技能列表 
        /// </summary>
        private void SetSkills()
        {
            // Shows the skills listed in m_CurCfg for the player's base job, ordered by their
            // skill config q_pos, and marks skills that are already unlocked and those just
            // unlocked.
            HideAllSkillIcons();
            int job = (int)UtilJob.F_GetBaseJob(BattleMgr.GetInstance().V_UserModel.V_Job);
            List<int> dragonSkillList = new List<int>();
            // q_skill_client is ';'-separated entries "job_skill_skill...", where job 0 applies to
            // every job. For example, "0_101;2_201_202" with base job 2 yields 101, 201, 202.
            // Entries without a skill are skipped.
            if (m_CurCfg != null && !string.IsNullOrEmpty(m_CurCfg.q_skill_client))
            {
                string[] skillDescs = m_CurCfg.q_skill_client.Split(';');
                for (int i = 0; i < skillDescs.Length; i++)
                {
                    string[] skillDesc = skillDescs[i].Split('_');
                    if (skillDesc.Length > 1)
                    {
                        int temp = int.Parse(skillDesc[0]);
                        if (job == temp || temp == 0)
                        {
                            for (int j = 1; j < skillDesc.Length; j++)
                            {
                                dragonSkillList.Add(int.Parse(skillDesc[j]));
                            }
                        }
                    }
                }
            }

            List<int> unlockSkillList = EragonMgr.GetInstance().V_Model.GetDragonUnLockSkill(currentSelectDragon);
            // Orders skills by q_pos. A skill without a config is placed after one that has a
            // config.
            dragonSkillList.Sort((int x, int y) =>
                {
                    CDragonSkill cfg1 = DBMgr.GetInstance().V_EragonSkillDB.F_GetDragonSkill(x);
                    CDragonSkill cfg2 = DBMgr.GetInstance().V_EragonSkillDB.F_GetDragonSkill(y);
                    if (cfg1 != null && cfg2 != null)
                    {
                        return cfg1.q_pos.CompareTo(cfg2.q_pos);
                    }

                    if (cfg1 != null)
                    {
                        return -1;
                    }
                    return 1;
                });

            for (int i = 0; i < dragonSkillList.Count; i++)
            {
                int skillId = dragonSkillList[i];
                bool isRemove = false;
                // Skills the model lists as unlocked for this dragon are flagged through
                // F_SetIsRemove.
                if (unlockSkillList != null)
                {
                    isRemove = unlockSkillList.Contains(skillId);
                }
                // Reuses a pooled icon when one exists at this index, otherwise creates one, which
                // also joins the pool.
                if (i < m_SkillIcons.Count)
                {
                    m_SkillIcons[i].F_SetModel(skillId, this);
                    m_SkillIcons[i].F_SetIsRemove(isRemove);
                    m_SkillIcons[i].F_RefreshMark(m_UnlockList.Contains(skillId));
                    m_SkillIcons[i].gameObject.SetActive(true);
                }
                else
                {
                    CreateSkillIcon(skillId, isRemove);
                }
            }

            // Newly unlocked marks are shown only on this one redraw; later selections do not
            // repeat them.
            m_UnlockList.Clear();
            // Lays out only the active icons again after some were hidden or added.
            m_SkillGrid.Reposition();
        }

        /// <summary>
        /// Instantiates a skill icon under the skill grid with reset position and scale, and
        /// configures it like a reused icon. If the prefab lacks EragonSkillItemIcon, the object
        /// stays in the grid but is not pooled.
        /// </summary>
        private void CreateSkillIcon(int skillId, bool isRemove)
        {
            GameObject item = GameObject.Instantiate(m_SkillItemPrefab);
            if (null != item)
            {
                item.SetActive(true);
                item.transform.parent = m_SkillGrid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                EragonSkillItemIcon skillItem = item.GetComponent<EragonSkillItemIcon>();
                if (null != skillItem)
                {
                    skillItem.F_SetModel(skillId, this);
                    skillItem.F_SetIsRemove(isRemove);
                    skillItem.F_RefreshMark(m_UnlockList.Contains(skillId));
                    m_SkillIcons.Add(skillItem);
                }
            }
        }

        private void HideAllAttrItems()
        {
            for (int i = 0; i < m_AttrItemList.Count; i++)
            {
                m_AttrItemList[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Adds one pooled attribute row under the attribute grid; SetAttributes calls it whenever
        /// the row at itemCount does not exist yet.
        /// </summary>
        private void CreateAttrItem()
        {
            GameObject item = GameObject.Instantiate(m_AttrItemPrefab);
            if (item != null)
            {
                item.SetActive(true);
                item.transform.parent = m_AttrGrid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                DragonAttrItem attrItem = item.GetComponent<DragonAttrItem>();
                if (attrItem != null)
                {
                    m_AttrItemList.Add(attrItem);
                }
            }
        }

        /// <summary>
        /// 设置属性增加值
        /// </summary>
        private void SetAttributes(int dragonId, int step, bool isMaxAttr, bool isPreview = false)
        {
            // Fills the attribute rows for one dragon and step, then sizes the background and max
            // tip to the number of visible rows. isMaxAttr shows single values; otherwise current
            // and next values are shown side by side.
            HideAllAttrItems();

            // Overwrites the shared m_CurCfg with the displayed step's config; the code below
            // reads its q_attributes_client without a null check.
            m_CurCfg = DBMgr.GetInstance().V_EragonGradeDB.F_GetDragonGrade(dragonId, step);
        
            if (!isMaxAttr)
            {
                m_NextCfg = DBMgr.GetInstance().V_EragonGradeDB.F_GetDragonGrade(dragonId, step + 1);
            }

            // itemCount is the next free row and, at the end, the number of visible rows.
            int itemCount = 0;

            // Row 0 is the stage row ("n" plus the localized stage text, in an order that depends
            // on the version); it is created if the pool is empty.
            if (m_AttrItemList.Count < itemCount + 1)
            {
                CreateAttrItem();
            }

            if (VersionManager.V_CurVersion == VersionType.chs)
            {
                if (!isMaxAttr)    //不是满阶
                {
                    m_AttrItemList[itemCount].F_SetNormalAttr(0, step + Localization.Get("UILabel_PanelDragonView"), (step + 1) + Localization.Get("UILabel_PanelDragonView"), -1);
                }
                else //满阶
                {
                    m_AttrItemList[itemCount].F_SetMaxAttr(0, step + Localization.Get("UILabel_PanelDragonView"), -1);
                }
            }
            else
            {
                if (!isMaxAttr)    //不是满阶
                    m_AttrItemList[itemCount].F_SetNormalAttr(0, Localization.Get("UILabel_PanelDragonView") + step, Localization.Get("UILabel_PanelDragonView") + (step + 1), -1);
                else //满阶
                    m_AttrItemList[itemCount].F_SetMaxAttr(0, Localization.Get("UILabel_PanelDragonView") + step, -1);
            }
            // In preview the stage row is written but left hidden and itemCount is not advanced,
            // so the first attribute row overwrites it.
            if (!isPreview)
            { 
                m_AttrItemList[itemCount].gameObject.SetActive(true);
                ++itemCount;
            }

            // q_attributes_client holds ';'-separated "a_b_text" entries. a and b are parsed as
            // integers and passed as the first and last arguments, and text is passed as the
            // value. Entries with fewer than three parts are skipped.
            if (!string.IsNullOrEmpty(m_CurCfg.q_attributes_client))
            {
                string[] attrDescs = m_CurCfg.q_attributes_client.Split(';');

                if (isMaxAttr)
                {
                    for (int i = 0; i < attrDescs.Length; i++)
                    {
                        string[] attrDesc = attrDescs[i].Split('_');
                        if (attrDesc.Length > 2)
                        {
                            if (m_AttrItemList.Count < itemCount + 1)
                            {
                                CreateAttrItem();
                            }
                            m_AttrItemList[itemCount].F_SetMaxAttr(int.Parse(attrDesc[0]), attrDesc[2], int.Parse(attrDesc[1]));
                            m_AttrItemList[itemCount].gameObject.SetActive(true);
                            ++itemCount;
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(m_NextCfg.q_attributes_client))
                {
                    string[] attrNextDescs = m_NextCfg.q_attributes_client.Split(';');

                    if (attrDescs.Length == attrNextDescs.Length)
                    {
                        for (int i = 0; i < attrDescs.Length; i++)
                        {
                            string[] attrDesc = attrDescs[i].Split('_');
                            string[] attrNextDesc = attrNextDescs[i].Split('_');
                            if (attrDesc.Length > 2 && attrNextDesc.Length > 2)
                            {
                                if (m_AttrItemList.Count < itemCount + 1)
                                {
                                    CreateAttrItem();
                                }

                                m_AttrItemList[itemCount].F_SetNormalAttr(int.Parse(attrDesc[0]), attrDesc[2], attrNextDesc[2], int.Parse(attrDesc[1]));
                                m_AttrItemList[itemCount].gameObject.SetActive(true);
                                ++itemCount;
                            }
                        }
                    }
                }
            }

            // Extra height is 63 when a "design_dragon_next_<id>" text exists or the view is full
            // level, otherwise 23; preview always uses 23.
            int extHight = Localization.Exists("design_dragon_next_" + dragonId) || isMaxAttr ? 63 : 23;
            if (isPreview)
            {
                extHight = 23;
            }

            // Background height = cell height × visible rows + extra height, e.g. 33 × 4 + 63 =
            // 195 for four normal rows with a next-tip text.
            m_AttrGrid.cellHeight = isPreview ? 40 : 33;
            m_AttrBackground.height = (int)(m_AttrGrid.cellHeight * itemCount + extHight);
            UILabel maxTip = m_AttrMaxTip.GetComponent<UILabel>();
            if (maxTip != null)
            {
                // Tip text: the max tip at full level, otherwise the dragon's next-tip text if
                // localized, else empty.
                maxTip.text = isMaxAttr ? Localization.Get("design_dragon_max_tip") : Localization.Exists("design_dragon_next_" + dragonId) ? Localization.Get("design_dragon_next_" + dragonId) : string.Empty;
            }
            // Places the tip below the background's position, offset by its height minus 32 (163
            // for a height of 195).
            m_AttrMaxTip.transform.localPosition = m_AttrBackground.transform.localPosition - new Vector3(0, m_AttrBackground.height - 32, 0);

            m_AttrGrid.Reposition();
        }

        //打开始龙面板处理
        public void F_Init (WinDragonView Win)
        {
            // Builds the list only when player dragon data exists, because GetUpgradedDragon and
            // the refresh code read it. The dust-item check runs in either case.
            m_WinDragonView = Win;
            m_DragonInfo = EragonMgr.GetInstance().V_Model.V_Info;
            if (m_DragonInfo != null)
            {
                InitDragonItemList();
            }

            EragonMgr.GetInstance().V_Model.F_CheckDragonDustItems();
        }

        /// <summary>
        /// Loads the environment scene asynchronously and calls finishCallBack once it is in place.
        /// The spawn root is found here, so this must complete before F_SetDragonModel for models
        /// to be placed in the environment.
        /// </summary>
        public void F_ShowEnviView(Action<PanelDragonView> finishCallBack)
        {
            string path = PathHelper.GetInstance().F_GetResPath(Define.EM_ResPathStyle.Ring, "mgame_lqs");
            AssetManager.GetInstance().F_GetAsset(path, (obj) =>
            {
                if (obj != null)
                {
                    // Unity reports a destroyed component as equal to null, so a load that
                    // finishes after the panel is gone destroys the new instance instead of
                    // keeping it.
                    if (this != null)
                    {
                        // Replaces any earlier environment, also dropping its view reference
                        // before the new one is read.
                        if (null != m_EnviObj)
                        {
                            Destroy(m_EnviObj);
                            m_DragonEnviModelView = null;
                        }
                        m_EnviObj = obj as GameObject;

                        if (null != m_EnviObj)
                        {
                            m_DragonSpawnRoot = m_EnviObj.transform.FindChild("DragonSpawnRoot");
                            m_DragonEnviModelView = m_EnviObj.GetComponent<DragonEnviModelView>();
                        }

                        if (null != finishCallBack)
                        {
                            finishCallBack(this);
                        }
                    }
                    else
                    {
                        Destroy(obj);                        
                    }
                }
            }, true, true);
        }

        /// <summary>
        /// 设置龙的模型
        /// </summary>
        /// <param name="modelName"></param>
        public void F_SetDragonModel(string modelName, string animationName, int cfgId = 0)
        {
            // Loads a dragon model from the Monster resource path and places it in the
            // environment. If cfgId names a UI camera config, its transform values are applied;
            // otherwise the model is reset to identity.
            string path = PathHelper.GetInstance().F_GetResPath(Define.EM_ResPathStyle.Monster, modelName);

            if (m_TargetDragonLoad == path)
            {
                return;
            }

            // Recorded before the load finishes, so a second request for the same path made while
            // loading is also skipped.
            m_TargetDragonLoad = path;

            AssetManager.GetInstance().F_GetAsset(path, (obj) =>
           {
               // The previous model is destroyed when a new one arrives, and also when the load
               // returns nothing.
               if (null != m_DragonModelObj || null == obj)
               {
                   Destroy(m_DragonModelObj);
               }

               m_DragonModelObj = obj as GameObject;
               if (null != m_DragonModelObj)
               {

                   // Without an environment or spawn root, the model is not parented and keeps its
                   // own layer.
                   if (null != m_EnviObj && null != m_DragonSpawnRoot)
                   {
                       m_DragonModelObj.transform.parent = m_DragonSpawnRoot;
                       // NGUITools.SetLayer applies the environment's layer to the model and its
                       // children, so the camera that renders the environment also renders the
                       // model.
                       NGUITools.SetLayer(m_DragonModelObj, m_EnviObj.layer);
                   }

                   dragonAnimation = m_DragonModelObj.GetComponent<DragonRandAction>();

                   if (dragonAnimation == null)
                   {
                       dragonAnimation = m_DragonModelObj.AddComponent<DragonRandAction>();
                   }
                   dragonAnimation.F_Init(animationName);

                   // With no config id, or when F_SetModelTrans finds no config, position, scale
                   // and rotation are reset.
                   if (cfgId == 0 || !F_SetModelTrans(cfgId))
                   {
                       m_DragonModelObj.transform.localPosition = Vector3.zero;
                       m_DragonModelObj.transform.localScale = Vector3.one;
                       m_DragonModelObj.transform.localRotation = Quaternion.identity;
                   }

                   if (null != m_ShowRotate)
                   {
                       m_ShowRotate.F_SetCurTarget(m_DragonModelObj);
                   }
               }

           }, true, true);
        }

        /// <summary>
        /// Applies position, rotation and scale from a UI camera config to the current model.
        /// Returns false only when the config or model is missing; fields that are empty keep the
        /// model's current values.
        /// </summary>
        public bool F_SetModelTrans(int cfgId)
        {
            CUiCamera cfg = DBMgr.GetInstance().V_CGlobalConfigDB.F_GetUICameraInfo(cfgId);
            if (cfg == null || m_DragonModelObj == null)
            {
                return false;
            }

            float x = 0f;
            float y = 0f;
            float z = 0f;
            string[] arrStr = null;

            // q_model_rotating is "x_y_z" Euler degrees, e.g. "0_180_0" turns the model 180
            // degrees about Y; strings with fewer than three parts are ignored.
            if (!string.IsNullOrEmpty(cfg.q_model_rotating))
            {
                arrStr = cfg.q_model_rotating.Split('_');
                if (arrStr.Length > 2)
                {
                    x = float.Parse(arrStr[0]);
                    y = float.Parse(arrStr[1]);
                    z = float.Parse(arrStr[2]);
                    m_DragonModelObj.transform.localRotation = Quaternion.Euler(new Vector3(x, y, z));
                }
            }

            // q_model_deviation is an "x_y_z" local position relative to the spawn root.
            if (!string.IsNullOrEmpty(cfg.q_model_deviation))
            {
                arrStr = cfg.q_model_deviation.Split('_');
                if (arrStr.Length > 2)
                {
                    x = float.Parse(arrStr[0]);
                    y = float.Parse(arrStr[1]);
                    z = float.Parse(arrStr[2]);
                    m_DragonModelObj.transform.localPosition = new Vector3(x, y, z);
                }
            }

            // q_proportion is one number used as a uniform scale.
            if (!string.IsNullOrEmpty(cfg.q_proportion))
            {
                m_DragonModelObj.transform.localScale = Vector3.one * float.Parse(cfg.q_proportion);
            }

            return true;
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        public void F_Close()
        {
            // Destroys the environment before closing, since it lives outside the panel.
            if (null != m_EnviObj)
            {
                Destroy(m_EnviObj);
            }

            if (m_WinDragonView != null)
            {
                m_WinDragonView.F_ClickCloseBtn();
            }
        }

        /// <summary>
        /// 右侧列表的按钮点击方法
        /// </summary>
        /// <param name="index"></param>
        private void SetSelectedBtn(int index, bool unlockNewDragon = false)
        {
            if (!unlockNewDragon)
            {
                if (index < 0 || index >= m_DragonTypeItemList.Count)
                {
                    return;
                }
                for (int i = 0; i < m_DragonTypeItemList.Count; i++)
                {
                    m_DragonTypeItemList[i].F_SetSelected(i == index);
                }
                currentSelectDragon = index + 1;
                int step = m_DragonTypeItemList[currentSelectDragon - 1].V_CurStep;
                // A V_CurStep of 0 falls back to grade 1, so locked dragons still show a model.
                m_CurCfg = DBMgr.GetInstance().V_EragonGradeDB.F_GetDragonGrade(currentSelectDragon, step > 0 ? step : 1);
                if (m_CurCfg != null)
                {
                    F_SetDragonModel(m_CurCfg.q_resource, m_CurCfg.q_action, m_CurCfg.q_ui_pos1);
                }
            }
            else
            {
                if (null != m_UnlockEffectGO1)
                {
                    m_UnlockEffectGO1.SetActive(true);
                }

                if (null != m_UnlockEffectGO2)
                {
                    m_UnlockEffectGO2.SetActive(true);
                }

                // Invoke calls the method by name, so renaming DelayPlayAnimation breaks this call
                // without a compile error.
                Invoke("DelayPlayAnimation", 0.5f);
            }       
        }

        /// <summary>
        /// Hides the unlock effects and re-initializes the model's action from m_CurCfg, which by
        /// now has been set by SetAttributes in the same refresh.
        /// </summary>
        void DelayPlayAnimation()
        {
            if (null != m_UnlockEffectGO1)
            {
                m_UnlockEffectGO1.SetActive(false);
            }

            if (null != m_UnlockEffectGO2)
            {
                m_UnlockEffectGO2.SetActive(false);
            }

            if (null != dragonAnimation)
            {
                dragonAnimation.F_Init(m_CurCfg.q_action, true);
            }

        }

        /// <summary>
        /// Sends the upgrade request for the selected dragon id. This button also unlocks, since
        /// RefreshAttrDesc uses it in both branches. The upgrade effect is shown for 0.5 s; the
        /// panel itself is not redrawn here.
        /// </summary>
        public void F_OnClickUpgrade()
        {
            EragonMgr.GetInstance().V_NetLogic.F_ReqUpGradeMessage(currentSelectDragon);
            if (null != m_UpgradeEffectGO)
            {
                m_UpgradeEffectGO.SetActive(true);
            }

            // Invoke by name, like the unlock effect timer.
            Invoke("HideUpgradeEffect", 0.5f);

        }

        void HideUpgradeEffect()
        {
            if (null != m_UpgradeEffectGO)
            {
                m_UpgradeEffectGO.SetActive(false);
            }
        }

        //分解按钮
        public void F_OnClickDecompose()
        {
            // Opens the decompose window, gives it this panel, and shows the blurred background
            // behind it.
            UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinEragonDustDecompose, false, (view) =>
            {
                WinEragonDustDecompose dustView = view as WinEragonDustDecompose;

                if (dustView != null)
                {
                    dustView.F_SetPanelView(this);
                }

                F_ShowBlurBack(true);

            }, true);
        }

        /// <summary>
        /// Shows or hides the blurred backdrop; when shown, the environment view, if loaded,
        /// captures a blurred screenshot into m_BlurTex.
        /// </summary>
        public void F_ShowBlurBack(bool show)
        {
            if (show)
            {
                m_BlurTex.gameObject.SetActive(true);

                // Unity's bool conversion is false for a missing or destroyed view, so no capture
                // happens before the environment has loaded.
                if (m_DragonEnviModelView)
                {
                    m_DragonEnviModelView.F_CaptureScreenBlurShot(m_BlurTex);
                }
            }
            else
            {
                m_BlurTex.gameObject.SetActive(false);
            }
        }

        #region DragonPreview
        /// <summary>
        /// View component on the environment, found in F_ShowEnviView; used only for the blur
        /// capture.
        /// </summary>
        private DragonEnviModelView m_DragonEnviModelView;
        //属性预览        
        public void F_ShowAttributePreview()
        {
            // Switches a locked dragon between unlock conditions and attribute preview. For an
            // owned dragon, RefreshAttrDesc resets the flag to true, so nothing visible changes.
            isShowUnlockCondition = !isShowUnlockCondition;
            RefreshAttrDesc();
        }
        #endregion
    }
}
