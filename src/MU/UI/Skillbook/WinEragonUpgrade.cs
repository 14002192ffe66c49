/*
 * Shows every dragon from the grade table as a preview item on a left grid, and for the centered
 * one shows its current and next grade attributes, an experience bar, a rotatable 3D model and
 * skill icons on a right grid. Start reads the shared dragon info, builds the items, picks a
 * default dragon and centers on it a moment later. The centering callback leads to SetSelectItem,
 * which refreshes info, experience, model and skills in that order. F_Refresh re-reads everything
 * after a change, and Update animates the bar toward the target that SetExp stores.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Data.Config;
using Core.Timer;
using MU.Define;
using MU.Scence.Battle;
using MU.Manager;
using MU.Data.Net;
using Core.Panel;
using MU.Common;
using MU.Tool;
using Core.MVC;

namespace MU.UI.Skillbook
{

    public class WinEragonUpgrade : BaseWindow
    {
        private const float m_GrowTime = 1.0f;//增长1点经验所需时间
        /// <summary>
        /// SetExp divides an exp change into this many per-frame steps, so an animated change takes
        /// this many Update frames (30), whatever the frame rate.
        /// </summary>
        private const int m_CountPerSecond = 30;//1秒数值改变的次数
        [SerializeField]
        private GameObject m_AttributeObj;

        [SerializeField]
        private UILabel m_Label2;
        [SerializeField]
        private UILabel m_Label3;
        [SerializeField]
        private UILabel m_Label4;

        [SerializeField]
        private GameObject m_StepObj;

        [SerializeField]
        private GameObject m_MaxStepObj;

        /// <summary>
        /// Current-grade values: attribute type 1 goes to m_HPLab, type 2 to m_CurBJLabel, and
        /// every other type to m_CurKZLabel. m_Label2/3/4 hold the localized names of those types.
        /// </summary>
        [SerializeField]
        private UILabel m_HPLab;
        [SerializeField]
        private UILabel m_CurStepLabel;
        [SerializeField]
        private UILabel m_CurBJLabel;
        [SerializeField]
        private UILabel m_CurKZLabel;

        [SerializeField]
        private GameObject m_UpgradeBefore;
        [SerializeField]
        private GameObject m_UpgradeMark;
        /// <summary>
        /// Next-grade values, filled by the same type rules as the current-grade labels above.
        /// </summary>
        [SerializeField]
        private UILabel m_NextHPLab;
        [SerializeField]
        private UILabel m_NextStepLabel;
        [SerializeField]
        private UILabel m_NextBJLabel;
        [SerializeField]
        private UILabel m_NextKZLabel;

        [SerializeField]
        private GameObject m_SkillItemPrefab;

        [SerializeField]
        GameObject m_ItemPrefab;

        [SerializeField]
        private GameObject m_ModelShowPrefab;
        [SerializeField]
        private UITexture m_ShowTexture;
        [SerializeField]
        private UIGrid m_LeftGrid;
        [SerializeField]
        private UIGrid m_RightGrid;


        [SerializeField]
        private UICenterOnChild m_Center;


        [SerializeField]
        private UISlider m_ExpBar;
        [SerializeField]
        private UILabel m_ExpLabel;

        [SerializeField]
        private GameObject m_ExpBarEff;

        [SerializeField]
        private UIButton m_ChangeBtn;

        [SerializeField]
        private UIButton m_UpgradeBtn;


        [SerializeField]
        private GameObject m_UnlockObj;

        [SerializeField]
        private UILabel m_UnlockLab;

        [SerializeField]
        private GameObject m_DotObj;

        [SerializeField]
        private GameObject m_LvUpEff;


        /// <summary>
        /// Created on first use by SetModel at the scene root rather than under this window, so
        /// OnDestroy destroys it explicitly.
        /// </summary>
        private UI3DModelShow m_ModelShow = null;
        /// <summary>
        /// Pool of skill icons reused across selections: SetSkills hides them all, reactivates the
        /// first N and only instantiates more when the pool is too small. Icons are never
        /// destroyed.
        /// </summary>
        private List<EragonSkillItemIcon> m_SkillIcons = new List<EragonSkillItemIcon>();
        /// <summary>
        /// Preview items keyed by q_dragon_id; each item's GameObject is named with the same id so
        /// OnCenterItem can parse it back.
        /// </summary>
        private Dictionary<int, EragonPreviewItem> m_Items = new Dictionary<int, EragonPreviewItem>();
        /// <summary>
        /// Configs for the selected dragon's current step and the step after it. At max grade
        /// RefreshInfo sets m_NextCfg to m_CurCfg, so exp code can still read q_dragon_core.
        /// </summary>
        private CDragonGrade m_CurCfg;
        private CDragonGrade m_NextCfg;
        /// <summary>
        /// Its single dragonGradeExp is compared against the q_dragon_core of whichever dragon is
        /// selected.
        /// </summary>
        private ResGetGragonInfoMessage m_DragonInfo;
        private bool m_IsAllFull = false;

        /// <summary>
        /// Target exp and bar denominator from the last SetExp. Update moves m_GrowExp toward
        /// m_CurExp by m_GrowVal each frame while m_IsAniPlay is set.
        /// </summary>
        private long m_CurExp;
        private long m_NeedExp;
        private bool m_IsAniPlay = false;

        private double m_GrowVal = 0;
        private double m_GrowExp = 0;
        /// <summary>
        /// -1 until the first selection. While it is -1, OnCenterItem accepts only the default
        /// dragon's item.
        /// </summary>
        private int m_CurDragonId = -1;
        private int m_DefaultIdx = -1;
        /// <summary>
        /// Skill ids to mark as newly unlocked. F_Refresh fills it and SetSkills clears it after
        /// applying, so the marks appear on one skill refresh only.
        /// </summary>
        private List<int> m_UnlockList = new List<int>();

        /// <summary>
        /// If V_Info is null, no items are built and no default is chosen, so nothing is ever
        /// selected. The onCenter handler is attached in either case.
        /// </summary>
        protected override void Start()
        {
            m_DragonInfo = EragonMgr.GetInstance().V_Model.V_Info;
            m_Center.onCenter += OnCenterItem;
            if (m_DragonInfo != null)
            {
                InitItemList();
                InitDefaultDragonId();
            }
            base.Start();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinEragonUpgrade;
        }

        public override bool F_CheckCanOpen()
        {
            // The open check plays the second-level window effect and never blocks opening.
            ShowSecondLevelWindowEffect();
            return true;
        }

        protected override void OnDestroy()
        {
            if (null != m_ModelShow)
            {
                GameObject.Destroy(m_ModelShow.gameObject);
            }
            base.OnDestroy();
        }

        #region 初始化

        /// <summary>
        /// 默认选中
        /// </summary>
        private void InitDefaultDragonId()
        {
            // Picks the highest-grade dragon that is not yet at its max step; a grade must beat
            // the running best, which starts at 0, and ties keep the earlier one. Example: grades
            // 3 (max 5), 5 (max 5), 4 (max 6) select the third dragon, because the second is
            // already at max.
            if (m_DragonInfo != null)//如果有龙的信息
            {
                int tmpGrade = 0;
                for (int i = 0; i < m_DragonInfo.list.Count; i++)
                {
                    int dragonId = m_DragonInfo.list[i].dragonId;
                    int grade = m_DragonInfo.list[i].grade;
                    bool isMax = grade >= DBMgr.GetInstance().V_EragonGradeDB.F_GetMaxStep(dragonId);
                    if (!isMax && grade > tmpGrade)
                    {
                        tmpGrade = grade;
                        m_DefaultIdx = dragonId;
                    }
                }
                // Nothing qualified, for example every owned dragon is at max, so fall back to the
                // id from GetMaxDragonIdInfo. m_DefaultIdx stays -1 if that is null.
                if (m_DefaultIdx == -1)
                {
                    PlayerDragonInfo info = EragonMgr.GetInstance().V_Model.GetMaxDragonIdInfo();
                    if (info != null)
                    {
                        m_DefaultIdx = info.dragonId;
                    }
                }
                // Centering happens 0.05 s later in SetDefaultSelect, after InitItemList has
                // already repositioned the grid in this same Start.
                Invoke("SetDefaultSelect", 0.05f);
            }
        }

        private void OnCenterItem(GameObject centerObj)
        {
            if (null == centerObj)
            {
                return;
            }

            // Item names are dragon ids set in CreateItem. A non-numeric name would make int.Parse
            // throw.
            int idx = int.Parse(centerObj.name);
            // Without a default id, centering never selects anything. Before the first selection,
            // any centered item other than the default is ignored.
            if (m_DefaultIdx >= 0)
            {
                if (m_CurDragonId < 0 && idx != m_DefaultIdx)
                {
                    return;
                }

                SetSelectItem(idx);
            }
        }

        /// <summary>
        /// Re-selecting the current id does nothing; otherwise the highlight moves from the old
        /// item to the new one. idx must be a key of m_Items, because the RefreshInfo call indexes
        /// it directly.
        /// </summary>
        public void SetSelectItem(int idx)
        {
            if (m_CurDragonId == idx)
            {
                return;
            }

            if (m_Items.ContainsKey(m_CurDragonId))
            {
                m_Items[m_CurDragonId].F_Select(false);
            }
            m_CurDragonId = idx;
            if (m_Items.ContainsKey(m_CurDragonId))
            {
                m_Items[m_CurDragonId].F_Select(true);
            }

            // RefreshInfo must come first: it sets m_CurCfg, m_NextCfg and m_IsAllFull, which
            // RefreshStarExp and SetSkills read.
            RefreshInfo(m_Items[m_CurDragonId]);
            RefreshStarExp();
            F_SetModelInfo();
            SetSkills();
        }

        private void SetDefaultSelect()
        {
            // Centering fires OnCenterItem, which performs the first selection. If no item matches
            // m_DefaultIdx, nothing is selected.
            if (m_Items.ContainsKey(m_DefaultIdx))
            {
                m_Center.CenterOn(m_Items[m_DefaultIdx].transform);
            }
            CancelInvoke("SetDefaultSelect");
        }

        #endregion

        #region 基础方法
        /// <summary>
        /// Re-reads all preview items and the selected dragon's panel. temp lists skill ids to mark
        /// as new, and updateSkill rebuilds the icons so those marks show. A dragon must already be
        /// selected, since m_CurDragonId indexes m_Items directly.
        /// </summary>
        public void F_Refresh(List<int> temp = null, bool updateSkill = false)
        {
            m_UnlockList.Clear();
            if (temp != null)
            {
                m_UnlockList.AddRange(temp);
            }
            RefreshItemList();
            RefreshInfo(m_Items[m_CurDragonId]);
            // Evaluated after RefreshInfo, so m_NextCfg is already the new next grade, or the
            // current one at max. The bar animates only when exp meets that requirement; otherwise
            // it snaps.
            bool isExpAni = m_DragonInfo.dragonGradeExp >= m_NextCfg.q_dragon_core;
            RefreshStarExp(isExpAni);
            if (updateSkill)
            {
                SetSkills();
            }
            m_LvUpEff.SetActive(true);
            // Hides the level-up effect after a TimerHeap delay of 600. The lambda tests this !=
            // null because Unity's overloaded null check reports a destroyed window as null.
            TimerHeap.AddTimer(600, 0, () =>
            {
                if (this != null && m_LvUpEff != null)
                {
                    m_LvUpEff.SetActive(false);
                }
            });
        }

        private void RefreshInfo(EragonPreviewItem pCurItem)
        {
            // A dragon with no player info is shown at step 1, with its unlock description in
            // place of the attributes.
            bool isUpAni = false;
            bool isHaveInfo = false;
            int step = 1;
            if (pCurItem.V_DragonInfo != null)
            {
                step = pCurItem.V_CurStep;
                isHaveInfo = true;
            }

            int jobId = BattleMgr.GetInstance().V_UserModel.V_Job;
            EM_JobSystemType bJob = UtilJob.F_GetBaseJob(jobId);
            // The change button appears only for players whose base job is EragonSystem and who
            // own this dragon.
            m_ChangeBtn.gameObject.SetActive(bJob == EM_JobSystemType.EragonSystem && isHaveInfo);
            m_AttributeObj.SetActive(isHaveInfo);
            m_UnlockObj.SetActive(!isHaveInfo);
            if (!isHaveInfo)
            {
                m_UnlockLab.text = Localization.Get(string.Format("design_dragon_unlock_desc_{0}", m_CurDragonId));
            }
            SetCurStepInfo(m_CurDragonId, step);
            int nextStep = step;
            m_IsAllFull = pCurItem.F_IsFullLv();
            // At max step the next-grade column is hidden and the bar is pinned full with MAX.
            if (m_IsAllFull)//满级
            {
                m_UpgradeBefore.transform.localPosition = new Vector3(32, 0, 0);
                m_MaxStepObj.SetActive(true);
                m_UpgradeMark.SetActive(false);
                m_StepObj.SetActive(false);
                nextStep = pCurItem.V_MaxStep;
                m_ExpBar.value = 1;
                m_ExpLabel.text = "MAX";
                m_NextCfg = m_CurCfg;

                m_ExpBarEff.SetActive(false);
            }
            else
            {
                m_UpgradeBefore.transform.localPosition = Vector3.zero;
                m_MaxStepObj.SetActive(false);
                m_UpgradeMark.SetActive(true);
                m_StepObj.SetActive(true);
                nextStep = step + 1;
                SetNextStepInfo(m_CurDragonId, nextStep);
                // Upgrade is possible once exp reaches the next grade's q_dragon_core. For
                // example, exp 120 against a requirement of 100 qualifies; 99 does not.
                isUpAni = m_DragonInfo.dragonGradeExp >= m_NextCfg.q_dragon_core;
            }

            // The button also requires owning the dragon and not being at max. The dot shows only
            // when the button is enabled and the Dot_EragonUpgrade1 tip state is set.
            m_UpgradeBtn.isEnabled = isHaveInfo && !m_IsAllFull && isUpAni;

            bool isDot = FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(EM_FunctionType.Dot_EragonUpgrade1);
            m_DotObj.SetActive(m_UpgradeBtn.isEnabled && isDot);
        }

        /// <summary>
        /// Owned dragons get the config for their current grade; unowned ones get the grade 1
        /// config with null player data.
        /// </summary>
        private void RefreshItemList()
        {
            var iter = m_Items.GetEnumerator();
            while (iter.MoveNext())
            {
                EragonPreviewItem item = iter.Current.Value;
                var id = iter.Current.Key;
                PlayerDragonInfo data = EragonMgr.GetInstance().V_Model.GetDragonInfo(id);
                if (data != null)
                {
                    CDragonGrade cfg = DBMgr.GetInstance().V_EragonGradeDB.F_GetDragonGrade(id, data.grade);
                    item.F_Refresh(cfg, data);
                }
                else
                {
                    CDragonGrade cfg = DBMgr.GetInstance().V_EragonGradeDB.F_GetDragonGrade(id, 1);
                    item.F_Refresh(cfg, null);
                }
            }
            // The enumerator is iterated by hand rather than with foreach, so it is disposed
            // explicitly.
            iter.Dispose();
        }

        /// <summary>
        /// One preview item per entry of F_GetDragonList, and the grid is repositioned once after
        /// all are added.
        /// </summary>
        private void InitItemList()
        {
            List<CDragonGrade> list = DBMgr.GetInstance().V_EragonGradeDB.F_GetDragonList();
            for (int i = 0; i < list.Count; i++)
            {
                CreateItem(i, list[i]);
            }
            m_LeftGrid.Reposition();
        }

        private void CreateItem(int index, CDragonGrade cfg)
        {
            GameObject obj = GameObject.Instantiate(this.m_ItemPrefab);
            if (null == obj)
            {
                return;
            }
            obj.SetActive(true);
            obj.transform.parent = m_LeftGrid.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            // The id name lets OnCenterItem map a centered object back to its dragon. A later
            // config with the same id overwrites the m_Items entry, while both objects stay in the
            // grid.
            obj.name = cfg.q_dragon_id.ToString();

            EragonPreviewItem item = obj.GetComponent<EragonPreviewItem>();
            if (null != item)
            {
                PlayerDragonInfo playerData = EragonMgr.GetInstance().V_Model.GetDragonInfo(cfg.q_dragon_id);
                item.F_Refresh(cfg, playerData);
                item.F_Select(false);
                m_Items[cfg.q_dragon_id] = item;
            }
        }
        #endregion

        #region 技能皮肤

        private void HideAllSkillIcons()
        {
            for (int i = 0; i < m_SkillIcons.Count; i++)
            {
                m_SkillIcons[i].F_HideUnLockEff();
                m_SkillIcons[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// q_skill_client is a ';'-separated list of 'job_skill|skill|...' entries, and an entry
        /// applies when its job index equals the player's base job or is 0. Example:
        /// '0_101|102;3_201' gives 101, 102, 201 for base job 3, and 101, 102 for base job 2.
        /// </summary>
        private void SetSkills()
        {
            HideAllSkillIcons();

            int baseJobId = (int)UtilJob.F_GetBaseJob(BattleMgr.GetInstance().V_UserModel.V_Job);
            List<int> allGetSkill = new List<int>();
            if (m_CurCfg != null && !string.IsNullOrEmpty(m_CurCfg.q_skill_client))
            {
                string[] jobSkills = m_CurCfg.q_skill_client.Split(';');
                for (int i = 0; i < jobSkills.Length; i++)
                {
                    string[] skillArray = jobSkills[i].Split('_');
                    int jobIndex = int.Parse(skillArray[0]);
                    if (baseJobId == jobIndex || jobIndex == 0)
                    {
                        string[] skillsStr = skillArray[1].Split('|');
                        for (int k = 0; k < skillsStr.Length; k++)
                        {
                            allGetSkill.Add(int.Parse(skillsStr[k]));
                        }
                    }
                }
            }
            // A skill found in this dragon's unlocked list is passed as true to F_SetIsRemove;
            // with a null list every skill gets false.
            List<int> unlocksSkill = EragonMgr.GetInstance().V_Model.GetDragonUnLockSkill(m_CurDragonId);
            for (int i = 0; i < allGetSkill.Count; i++)
            {
                int skillId = allGetSkill[i];
                bool lock_remove = false;
                if (unlocksSkill != null)
                {
                    lock_remove = unlocksSkill.Contains(skillId);
                }
                // Icons are reused by position, and new ones are instantiated only past the pool
                // size.
                if (i < m_SkillIcons.Count)
                {
                    m_SkillIcons[i].F_SetModel(skillId);
                    m_SkillIcons[i].F_SetIsRemove(lock_remove);
                    m_SkillIcons[i].F_RefreshMark(m_UnlockList.Contains(skillId));
                    m_SkillIcons[i].gameObject.SetActive(true);
                }
                else
                {
                    CreateSkillIcon(skillId, lock_remove);
                }
            }
            // Cleared after the marks are applied, so a later change of selection does not show
            // the same marks again.
            m_UnlockList.Clear();
            m_RightGrid.Reposition();

        }

        private void CreateSkillIcon(int skillId, bool isRemove)
        {
            GameObject obj = GameObject.Instantiate(this.m_SkillItemPrefab);
            if (null != obj)
            {
                obj.SetActive(true);
                obj.transform.parent = m_RightGrid.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                EragonSkillItemIcon item = obj.GetComponent<EragonSkillItemIcon>();
                if (null != item)
                {
                    item.F_SetModel(skillId);
                    item.F_SetIsRemove(isRemove);
                    item.F_RefreshMark(m_UnlockList.Contains(skillId));
                    m_SkillIcons.Add(item);
                }
            }
        }

        #endregion

        #region 经验条

        /// <summary>
        /// Adds m_GrowVal exp each frame while an animation runs; the step is negative when exp
        /// dropped. Once the running value reaches or passes m_CurExp in the direction of travel,
        /// bar and text snap to the exact target and the animation stops.
        /// </summary>
        void Update()
        {
            if (m_IsAniPlay && System.Math.Abs(m_GrowVal) > 0.001f)
            {
                m_GrowExp += m_GrowVal;
                float value = (float)(m_GrowExp / m_NeedExp);
                float nowValue = m_ExpBar.value;
                bool isOver = false;
                if (m_GrowVal > 0)
                {
                    if (m_GrowExp >= m_CurExp)
                    {
                        isOver = true;
                    }
                }
                else
                {
                    if (m_GrowExp <= m_CurExp)
                    {
                        isOver = true;
                    }
                }

                if (isOver)
                {
                    m_IsAniPlay = false;
                    m_GrowVal = 0;
                    m_ExpBar.value = (float)((double)m_CurExp / m_NeedExp);
                    SetExpText(m_CurExp, m_NeedExp);
                }
                else
                {
                    // Bar changes smaller than 0.01 are not applied and the bar keeps its value,
                    // but the text still updates.
                    if (Mathf.Abs(value - nowValue) < 0.01f)
                    {
                        m_ExpBar.value = nowValue;
                    }
                    else
                    {
                        m_ExpBar.value = value;
                    }
                    // Ceiling shows a fractional running exp as the next whole number; for example
                    // 41.2 shows as 42.
                    SetExpText((long)System.Math.Ceiling(m_GrowExp), m_NeedExp);
                }
            }
        }

        private void SetExpText(long exp, long maxExp)
        {
            // At max grade the text reads MAX whatever the arguments. Otherwise the bar effect
            // turns on once exp reaches the requirement, as in 100/100.
            if (m_IsAllFull)
            {
                m_ExpLabel.text = "MAX";
                m_ExpBar.value = 1;
                m_ExpBarEff.SetActive(false);
            }
            else
            {
                m_ExpLabel.text = string.Format("{0}/{1}", exp, maxExp);
                m_ExpBarEff.SetActive(exp >= maxExp);
            }
        }

        /// <summary>
        /// Measures exp against m_NextCfg.q_dragon_core, so RefreshInfo must have run first.
        /// Nothing is set when there is no current config.
        /// </summary>
        private void RefreshStarExp(bool playAnim = false)
        {

            if (m_IsAllFull)
            {
                m_ExpBar.value = 1;
                m_ExpLabel.text = "MAX";
                return;
            }
            if (m_CurCfg != null)
            {
                SetExp(m_DragonInfo.dragonGradeExp, m_NextCfg.q_dragon_core, playAnim);
            }
        }

        private void SetExp(long curExp, long maxExp, bool isPlayAni = false)
        {
            if (m_IsAllFull)
            {
                m_ExpBar.value = 1;
                SetExpText(curExp, maxExp);
                return;
            }
            bool isAniPlay = false;
            // Without animation the bar and text jump to curExp, and m_GrowExp is synced so a
            // later animation starts from the shown value.
            if (!isPlayAni)
            {
                m_ExpBar.value = (curExp * 1.0f) / maxExp;
                m_GrowExp = curExp;

                SetExpText(curExp, maxExp);
            }
            else
            {
                if (curExp != m_CurExp)
                {
                    // Per-frame step from the stored target: going from 40 to 100 gives 60 / 30 =
                    // 2 exp per frame, so Update reaches 100 after 30 frames.
                    m_GrowVal = (curExp - m_CurExp) / (float)m_CountPerSecond;
                    isAniPlay = true;
                }
                else
                {
                    SetExpText(curExp, maxExp);
                    m_ExpBar.value = (curExp * 1.0f) / maxExp;
                    isAniPlay = false;
                }
            }

            // Stored after the branch so Update compares against the new values. m_NeedExp changes
            // at once, so an animated bar uses the new requirement from its first frame.
            m_CurExp = curExp;
            m_NeedExp = maxExp;
            m_IsAniPlay = isAniPlay;
        }
        #endregion

        #region 3D模型设置

        private void F_SetModelInfo()
        {
            // The model and camera id always come from the grade 1 config, so the model shown does
            // not change with grade.
            CDragonGrade cfg = DBMgr.GetInstance().V_EragonGradeDB.F_GetDragonGrade(m_CurDragonId, 1);
            if (cfg != null)
            {
                SetModel(cfg.q_resource, cfg.q_ui_pos1);
            }
        }

        #endregion

        #region 设置属性

        /// <summary>
        /// Caches the config for the step even when it is null, then fills the current column from
        /// q_attributes_client, a ';' list of 'type_kind_value' entries. Kind '0' shows the value
        /// as is; any other kind appends '%'. Example: '1_0_500;2_1_5' shows 500 and 5%. Entries
        /// with fewer than three parts are skipped, and a non-numeric type makes int.Parse throw.
        /// </summary>
        private void SetCurStepInfo(int dragonId, int step)
        {
            CDragonGrade cfg = DBMgr.GetInstance().V_EragonGradeDB.F_GetDragonGrade(dragonId, step);
            m_CurCfg = cfg;
            if (cfg != null)
            {
                m_CurStepLabel.text = step.ToString();
                if (!string.IsNullOrEmpty(cfg.q_attributes_client))
                {
                    string[] baseAttr = cfg.q_attributes_client.Split(';');
                    for (int i = 0; i < baseAttr.Length; i++)
                    {
                        string[] str = baseAttr[i].Split('_');
                        if (str.Length > 2)
                        {
                            int attrType = int.Parse(str[0]);
                            string kind = str[1];
                            string attrValue = str[2];
                            if (attrType == 1)
                            {
                                m_Label2.text = Localization.Get(string.Format("design_dragon_grade_attr_{0}", attrType));
                                if (kind == "0")
                                {
                                    m_HPLab.text = attrValue;
                                }
                                else
                                {
                                    m_HPLab.text = attrValue + "%";
                                }
                            }
                            else if (attrType == 2)
                            {
                                m_Label3.text = Localization.Get(string.Format("design_dragon_grade_attr_{0}", attrType));
                                if (kind == "0")
                                {
                                    m_CurBJLabel.text = attrValue;
                                }
                                else
                                {
                                    m_CurBJLabel.text = attrValue + "%";
                                }
                            }
                            else
                            {
                                m_Label4.text = Localization.Get(string.Format("design_dragon_grade_attr_{0}", attrType));
                                if (kind == "0")
                                {
                                    m_CurKZLabel.text = attrValue;
                                }
                                else
                                {
                                    m_CurKZLabel.text = attrValue + "%";
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same parsing as SetCurStepInfo, but it caches m_NextCfg and fills the next-grade column.
        /// The name labels get the same localized text again.
        /// </summary>
        private void SetNextStepInfo(int dragonId, int step)
        {
            CDragonGrade cfg = DBMgr.GetInstance().V_EragonGradeDB.F_GetDragonGrade(dragonId, step);
            m_NextCfg = cfg;
            if (cfg != null)
            {
                m_NextStepLabel.text = step.ToString();
                if (!string.IsNullOrEmpty(cfg.q_attributes_client))
                {
                    string[] baseAttr = cfg.q_attributes_client.Split(';');
                    for (int i = 0; i < baseAttr.Length; i++)
                    {
                        string[] str = baseAttr[i].Split('_');
                        if (str.Length > 2)
                        {
                            int attrType = int.Parse(str[0]);
                            string kind = str[1];
                            string attrValue = str[2];
                            if (attrType == 1)
                            {
                                m_Label2.text = Localization.Get(string.Format("design_dragon_grade_attr_{0}", attrType));
                                if (kind == "0")
                                {
                                    m_NextHPLab.text = attrValue;
                                }
                                else
                                {
                                    m_NextHPLab.text = attrValue + "%";
                                }
                            }
                            else if (attrType == 2)
                            {
                                m_Label3.text = Localization.Get(string.Format("design_dragon_grade_attr_{0}", attrType));
                                if (kind == "0")
                                {
                                    m_NextBJLabel.text = attrValue;
                                }
                                else
                                {
                                    m_NextBJLabel.text = attrValue + "%";
                                }
                            }
                            else
                            {
                                m_Label4.text = Localization.Get(string.Format("design_dragon_grade_attr_{0}", attrType));
                                if (kind == "0")
                                {
                                    m_NextKZLabel.text = attrValue;
                                }
                                else
                                {
                                    m_NextKZLabel.text = attrValue + "%";
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region 按钮

        public void OnDecompose()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinEragonDustDecompose);
        }

        public void OnUpStep()
        {
            // Requests an upgrade of the selected dragon through the net logic; this window
            // changes nothing here.
            EragonMgr.GetInstance().V_NetLogic.F_ReqUpGradeMessage(m_CurDragonId);
        }
        #endregion

        #region 显示更改 共用方法


        private void SetModel(string modelName, int cameraId)
        {
            // The viewer is built once and placed at (-999, -9999), and its camera's render
            // texture is shown through m_ShowTexture.
            if (null == m_ModelShow)
            {
                GameObject tmpObj = GameObject.Instantiate(this.m_ModelShowPrefab);
                tmpObj.transform.localPosition = new Vector3(-999, -9999);

                m_ModelShow = tmpObj.GetComponent<UI3DModelShow>();
                if (null != m_ModelShow)
                {
                    m_ShowTexture.mainTexture = m_ModelShow.V_Camera.V_Texture;
                }
            }

            // The path uses the Monster resource style, and the TouchRotate on the display texture
            // is handed to the viewer along with the camera id.
            string modelPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.Monster, modelName);
            TouchRotate rotate = m_ShowTexture.GetComponent<TouchRotate>();
            m_ModelShow.F_SetModel(modelPath, rotate, cameraId);
        }

        public void OnClickChange()
        {
            // Does nothing when the selected dragon is already the user's V_DragonId; otherwise
            // sends a change-show request for it.
            if (m_CurDragonId == BattleMgr.GetInstance().V_UserModel.V_DragonId)
            {
                return;
            }

            EragonMgr.GetInstance().V_NetLogic.F_ReqChangeShowMessage(m_CurDragonId);
        }
        #endregion
    }
}
