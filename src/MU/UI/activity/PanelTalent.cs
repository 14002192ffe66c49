/*
 * Drives the talent panel, where the player's job has two talent paths (a first and a second
 * type), each split into attack, defence and common tabs whose talents sit on a grid and take
 * talent points. Start picks the path whose base attribute is higher and the tab with the most
 * invested points. Init(bool) then loads that path, and a tab handler fills the grid through
 * refreshTargetList, which selects the tile at grid cell (1,1). F_Choose builds the detail view
 * and sets the condition flags that onAddPoint reads in a fixed order before sending F_ReqActive.
 * Skill-model events rerun updateGenius and updateGeniusPoint; onChangeClick flips the path, and
 * onReset opens the reset window or offers to buy the item it needs.
 */
using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Bag;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.Skill;
using MU.Tool;
using UnityEngine;

namespace MU.UI.activity
{
    public class PanelTalent : BaseTabPanel
    {
        #region 数据属性

        /// <summary>
        /// Base job of the player, read again from the battle user model on every access; its int
        /// value keys every SkillConfigDB lookup for path types and talent lists.
        /// </summary>
        private EM_JobSystemType m_job
        {
            get { return UtilJob.F_GetBaseJob(BattleMgr.GetInstance().V_UserModel.V_Job); }
        }

        #endregion

        #region 字段

        //攻击类型的面板按钮
        [SerializeField] private UIButton m_belmezaBtn;
        //防御类型的面板按钮
        [SerializeField] private UIButton m_defBtn;
        //通用类型的面包按钮
        [SerializeField] private UIButton m_normalBtn;

        //天赋item
        [SerializeField] private TalentItem m_talentItem;

        //已选中的天赋图标
        [SerializeField] private UISprite m_talentIcon;

        //天赋末选中的遮罩
        [SerializeField] private GameObject m_talentMask;

        //选中天赋的名字
        [SerializeField] private UILabel m_nameLabel;

        //选中天赋的等级信息
        [SerializeField] private UILabel m_levelLabel;

        /// <summary>
        /// Shows the requirement text F_Choose builds from getPart1, getPart2 and getPart3:
        /// attribute needs, points needed across tabs, and prerequisite talents.
        /// </summary>
        [SerializeField] private UILabel m_needAttrTypeLabel;
        /// <summary>
        /// Description of the selected talent's current level, or of its top level while it is
        /// still at level 0; F_Choose does not clear it, so it keeps old text when no row matches.
        /// </summary>
        [SerializeField] private UILabel m_descLabel;
        /// <summary>
        /// Description of the next level; F_Choose empties it first, so it stays blank once the
        /// talent is at its top level.
        /// </summary>
        [SerializeField] private UILabel m_nextDescLabel;

        /// <summary>
        /// Runs onAddPoint, which checks the flags left by F_Choose before sending F_ReqActive.
        /// </summary>
        [SerializeField] private UIButton m_addPointBtn;
        /// <summary>
        /// Runs onReset.
        /// </summary>
        [SerializeField] private UIButton m_resetBtn;
        /// <summary>
        /// Remaining talent points, written by updateGeniusPoint.
        /// </summary>
        [SerializeField] private UILabel m_lastPoint;

        /// <summary>
        /// Path title set by Init from m_type: the type name followed by the desc22 text.
        /// </summary>
        [SerializeField] private UILabel m_bigTitleLabel;
        /// <summary>
        /// Path name plus the open tab's name, written by each tab handler.
        /// </summary>
        [SerializeField] private UILabel m_fullTitleLable;
        /// <summary>
        /// Invested-point totals for the three tabs of the shown path, written by updateGenius.
        /// </summary>
        [SerializeField] private UILabel m_belmezaDescLabel;
        [SerializeField] private UILabel m_defDescLabel;
        [SerializeField] private UILabel m_commonDescLabel;
        /// <summary>
        /// Tab artwork that Init swaps between two sprite sets depending on which path is shown.
        /// </summary>
        [SerializeField] private UISprite m_belmezaDescSprite;
        [SerializeField] private UISprite m_defDescSprite;
        [SerializeField] private UISprite m_commonDescSprite;
        /// <summary>
        /// Path-switch button parts: Init sets the sprite and the label outline colour per path,
        /// refreshAnotherType writes the label, and the button runs onChangeClick.
        /// </summary>
        [SerializeField] private UISprite m_changeSprite;
        [SerializeField] private UILabel  m_changelabel;
        [SerializeField] private UIButton m_changeBtn;
        /// <summary>
        /// Holds the talent grid; refreshTargetList resets its position after each rebuild.
        /// </summary>
        [SerializeField] private UIScrollView m_scrollView;

        /// <summary>
        /// Header above the description: the desc23 text while the talent is unlearned, the desc12
        /// text otherwise.
        /// </summary>
        [SerializeField] private UILabel m_currentDescLabel;

        /// <summary>
        /// Add-point button caption: the desc27 text once the current level equals the top level,
        /// the desc15 text before that.
        /// </summary>
        [SerializeField] private UILabel m_btnLabel;
        /// <summary>
        /// Button effect object that F_Choose hides on every selection.
        /// </summary>
        [SerializeField] private GameObject m_btnEffect;

        /// <summary>
        /// Selection markers for the attack, defence and common tabs; Init hides all three and each
        /// tab handler shows its own.
        /// </summary>
        [SerializeField] private GameObject m_belmezaSel;
        [SerializeField] private GameObject m_defSel;
        [SerializeField] private GameObject m_commonSel;

        /// <summary>
        /// Pool of cloned talent tiles, reused by row index across rebuilds; Init hides them all
        /// and refreshTargetList shows the ones it places.
        /// </summary>
        private List<TalentItem> m_talentItemList = new List<TalentItem>();
        /// <summary>
        /// Grid layout for tiles: cell (q_x, q_y) sits at m_originPos + ((q_x-1)*142,
        /// -(q_y-1)*115), so cell (2,3) lands at local (0, -114).
        /// </summary>
        private Vector3          m_originPos      = new Vector3(-142, 116);
        private float            m_horilizeGap    = 142;
        private float            m_verticalGap    = 115;

        /// <summary>
        /// Talent table of the shown path for the player's job, loaded by Init; its three tab lists
        /// can hold several rows for one skill id, told apart by q_level.
        /// </summary>
        private TalentSkillList             m_talentList = null;
        /// <summary>
        /// The tab list currently on the grid; getPart3 looks prerequisites up only here.
        /// </summary>
        private List<CGeniusSkill>          m_targetList;
        /// <summary>
        /// Type number of the shown path; values 1 to 4 map to the four base attributes in Start,
        /// and it stays -1 until the first Init.
        /// </summary>
        private int                         m_type                               = -1;
        /// <summary>
        /// Row at grid cell (1,1) of the other path's attack list, found by refreshAnotherType;
        /// onChangeClick checks its first attribute need before switching.
        /// </summary>
        private CGeniusSkill                m_firstAttrCheck;
        /// <summary>
        /// Tile currently selected; updateGenius reselects it so its details follow new levels.
        /// </summary>
        private TalentItem                  m_currentSel;
        /// <summary>
        /// Skill ids already placed during the current refreshTargetList pass; Init clears it so
        /// each rebuild starts fresh.
        /// </summary>
        private Dictionary<int, bool>       m_checkDic  = new Dictionary<int, bool>();

        private bool   m_pointEnough = true;
        /// <summary>
        /// Flags and tips that F_Choose computes for the selected tile and onAddPoint reads:
        /// m_attrEnough from getPart1, m_notMaxLevel from the level check, m_preCon from getPart3
        /// and m_bigCon from getPart2. m_bigDesc and m_attrDesc hold the tips shown when m_bigCon
        /// or m_attrEnough is false.
        /// </summary>
        private bool   m_attrEnough  = true;
        private bool   m_notMaxLevel = true;
        private bool   m_preCon      = true;
        private bool   m_bigCon      = true;
        private string m_bigDesc     = string.Empty;
        private string m_attrDesc    = string.Empty;
        /// <summary>
        /// Name of the attribute that most recently fell short in getPart1; resetState does not
        /// clear it.
        /// </summary>
        private string m_attrText    = string.Empty;
        /// <summary>
        /// True while the first-type path is shown; Start sets it from the attributes and
        /// onChangeClick flips it.
        /// </summary>
        private bool   m_inFirst     = true;

        #endregion

        #region 系统函数

        /// <summary>
        /// Unbinds the two skill-model handlers that Start bound, before the base cleanup runs.
        /// </summary>
        protected override void OnDestroy()
        {
            UnBindModel(EM_SkillEvent.UpdateGenius, updateGenius);
            UnBindModel(EM_SkillEvent.GeniusPoint,  updateGeniusPoint);
            base.OnDestroy();
        }

        /// <summary>
        /// Sets up the panel once. The Init called here takes the skill model, so it is a different
        /// overload from the private Init(bool) below; the rest picks the starting path and tab,
        /// then asks for the current point count.
        /// </summary>
        void Start()
        {
            Init(SkillMgr.GetInstance().V_SkillModel);
            BindModel(EM_SkillEvent.UpdateGenius, updateGenius);
            BindModel(EM_SkillEvent.GeniusPoint,  updateGeniusPoint);

            EventDelegate.Add(m_belmezaBtn.onClick,    onBelmezaClick);
            EventDelegate.Add(m_defBtn.onClick,    onDefClick);
            EventDelegate.Add(m_normalBtn.onClick, onNormalClick);
            EventDelegate.Add(m_addPointBtn.onClick, onAddPoint);
            EventDelegate.Add(m_resetBtn.onClick,  onReset);
            EventDelegate.Add(m_changeBtn.onClick, onChangeClick);

            // Each path type maps to a base attribute: 1 LiLiang, 2 TiLi, 3 MinJie, 4 ZhiLi; any
            // other value leaves the value at 0.
            int job = (int)m_job;

            int firstType     = DBMgr.GetInstance().V_SkillConfigDB.F_GetFirstType(job);
            int secondType    = DBMgr.GetInstance().V_SkillConfigDB.F_GetSecondType(job);
            int firstAttrVal  = 0;
            int secondAttrVal = 0;

            switch (firstType)
            {
                case 1:
                    firstAttrVal = BattleMgr.GetInstance().V_UserModel.F_GetBaseProperty(
                        EM_PlayerBasePropertyType.LiLiang);
                    break;
                case 2:
                    firstAttrVal = BattleMgr.GetInstance().V_UserModel.F_GetBaseProperty(
                        EM_PlayerBasePropertyType.TiLi);
                    break;
                case 3:
                    firstAttrVal = BattleMgr.GetInstance().V_UserModel.F_GetBaseProperty(
                        EM_PlayerBasePropertyType.MinJie);
                    break;
                case 4:
                    firstAttrVal = BattleMgr.GetInstance().V_UserModel.F_GetBaseProperty(
                        EM_PlayerBasePropertyType.ZhiLi);
                    break;
            }

            // The second type reads its attribute through the same mapping.
            switch (secondType)
            {
                case 1:
                    secondAttrVal = BattleMgr.GetInstance().V_UserModel.F_GetBaseProperty(
                        EM_PlayerBasePropertyType.LiLiang);
                    break;
                case 2:
                    secondAttrVal = BattleMgr.GetInstance().V_UserModel.F_GetBaseProperty(
                        EM_PlayerBasePropertyType.TiLi);
                    break;
                case 3:
                    secondAttrVal = BattleMgr.GetInstance().V_UserModel.F_GetBaseProperty(
                        EM_PlayerBasePropertyType.MinJie);
                    break;
                case 4:
                    secondAttrVal = BattleMgr.GetInstance().V_UserModel.F_GetBaseProperty(
                        EM_PlayerBasePropertyType.ZhiLi);
                    break;
            }

            // Ties go to the first path: with 80 against 80, m_inFirst is true; with 60 against 90
            // it is false.
            m_inFirst = firstAttrVal >= secondAttrVal;

            // Local lookup only for choosing the starting tab; the tab handler then loads
            // m_talentList itself through Init(m_inFirst). If the table is null, no tab is opened
            // here.
            TalentSkillList talentList = null;

            if (m_inFirst)
            {
                talentList = DBMgr.GetInstance().V_SkillConfigDB.F_GetTalentList(job, firstType);
            }
            else
            {
                talentList = DBMgr.GetInstance().V_SkillConfigDB.F_GetTalentList(job, secondType);
            }

            if (talentList != null)
            {
                int               belmezaCount   = 0;
                int               defCount   = 0;
                int               commonCount = 0;
                // Shared across all three loops, so a skill id already counted in an earlier list
                // is skipped in later ones; each learned skill adds its current level,
                // V_GeniusInfo[id][0], once.
                Dictionary<int, bool> geniusCount = new Dictionary<int, bool>();
                SkillModel        skillModel = SkillMgr.GetInstance().V_SkillModel;
                for (int i = 0 ; i < talentList.V_AttackList.Count ; i++)
                {
                    CGeniusSkill skill = talentList.V_AttackList[i];
                    if (geniusCount.ContainsKey(skill.q_skill_id))
                    {
                        continue;
                    }
                    geniusCount[skill.q_skill_id] = true;
                    if (skillModel.V_GeniusInfo.ContainsKey(skill.q_skill_id))
                    {
                        belmezaCount += skillModel.V_GeniusInfo[skill.q_skill_id][0];
                    }

                }

                for (int i = 0 ; i < talentList.V_DefList.Count ; i++)
                {
                    CGeniusSkill skill = talentList.V_DefList[i];
                    if (geniusCount.ContainsKey(skill.q_skill_id))
                    {
                        continue;
                    }
                    geniusCount[skill.q_skill_id] = true;
                    if (skillModel.V_GeniusInfo.ContainsKey(skill.q_skill_id))
                    {
                        defCount += skillModel.V_GeniusInfo[skill.q_skill_id][0];
                    }
                    
                }

                for (int i = 0 ; i < talentList.V_CommonList.Count ; i++)
                {
                    CGeniusSkill skill = talentList.V_CommonList[i];
                    if (geniusCount.ContainsKey(skill.q_skill_id))
                    {
                        continue;
                    }
                    geniusCount[skill.q_skill_id] = true;
                    if (skillModel.V_GeniusInfo.ContainsKey(skill.q_skill_id))
                    {
                        commonCount += skillModel.V_GeniusInfo[skill.q_skill_id][0];
                    }

                }

                // Opens the tab with the most invested points; ties prefer attack, then defence.
                // For example attack 2, defence 5, common 5 opens defence.
                if (belmezaCount >= defCount && belmezaCount >= commonCount)
                {
                    onBelmezaClick();
                }
                else if (defCount >= belmezaCount && defCount >= commonCount)
                {
                    onDefClick();
                }
                else if (commonCount >= belmezaCount && commonCount >= defCount)
                {
                    onNormalClick();
                }
                else
                {
                    onBelmezaClick();
                }

                
            }

            // Requests the point count, then fills the labels from the values already held; the
            // GeniusPoint binding refreshes the label again whenever that event fires.
            SkillMgr.GetInstance().V_SkillLogic.F_ReqGeniusPoint();
            updateGeniusPoint();
            updateGenius();
        }

        /// <summary>
        /// Switches between the two paths. If the other path's (1,1) talent has an attribute need
        /// the player does not meet, it shows a notice first, but the switch runs either way.
        /// </summary>
        private void onChangeClick()
        {
            // 转换之前先判断第一属性是否满足
            if (m_firstAttrCheck != null)
            {
                if (!string.IsNullOrEmpty(m_firstAttrCheck.q_need_attribute_point))
                {
                    // Only the first entry of q_need_attribute_point is checked. Entries have the
                    // form type_value, so "1_50|3_20" yields type 1 and a need of 50; an entry
                    // without two integers makes int.Parse or the index throw.
                    string[] parts = m_firstAttrCheck.q_need_attribute_point.Split('|');
                    if (parts.Length > 0)
                    {
                        string[] kvs = parts[0].Split('_');

                        int atrrtype = int.Parse(kvs[0]);
                        int nedtype  = int.Parse(kvs[1]);
                        int atrrVal  = 0;
                        string pointName = string.Empty;
                        switch (atrrtype)
                        {
                            case 1:
                                pointName = Localization.Get("design_genius_desc6");
                                atrrVal = BattleMgr.GetInstance().V_UserModel.F_GetBaseProperty(
                                    EM_PlayerBasePropertyType.LiLiang);
                                break;
                            case 2:
                                atrrVal = BattleMgr.GetInstance().V_UserModel.F_GetBaseProperty(
                                    EM_PlayerBasePropertyType.TiLi);
                                pointName = Localization.Get("design_genius_desc8");
                                break;
                            case 3:
                                pointName = Localization.Get("design_genius_desc7");
                                atrrVal = BattleMgr.GetInstance().V_UserModel.F_GetBaseProperty(
                                    EM_PlayerBasePropertyType.MinJie);
                                break;
                            case 4:
                                pointName = Localization.Get("design_genius_desc9");
                                atrrVal = BattleMgr.GetInstance().V_UserModel.F_GetBaseProperty(
                                    EM_PlayerBasePropertyType.ZhiLi);
                                break;
                        }

                        // The notice appears only on a shortfall. The target type is read before
                        // m_inFirst flips, so it is the opposite type of the path now shown.
                        if (atrrVal < nedtype)
                        {
                            int job = (int)m_job;
                            int type = 0;
                            if (!m_inFirst)
                            {
                                type = DBMgr.GetInstance().V_SkillConfigDB.F_GetFirstType(job);
                            }
                            else
                            {
                                type = DBMgr.GetInstance().V_SkillConfigDB.F_GetSecondType(job);
                            }

                            string btnText = string.Empty;
                            switch (type)
                            {
                                case 1:
                                    btnText = Localization.Get("design_genius_desc6");
                                    break;
                                case 2:
                                    btnText = Localization.Get("design_genius_desc8");
                                    break;
                                case 3:
                                    btnText = Localization.Get("design_genius_desc7");
                                    break;
                                case 4:
                                    btnText = Localization.Get("design_genius_desc9");
                                    break;
                            }

                            // Message 188006 gets [#s1] the target path's name, [#s2] the
                            // attribute name, [#s3] the need and [#s4] the shortfall; with a need
                            // of 50 and a value of 30, [#s4] is 20.
                            CSystemmessage msgCfg =
                                DBMgr.GetInstance()
                                     .V_SystemmessageConfigDB.GetSystemMessageConfig(188006);
                            if (msgCfg != null)
                            {
                                string msg = msgCfg.q_system_message.Replace("[#s1]", btnText).Replace("[#s2]", pointName)
                                                   .Replace("[#s3]", nedtype + string.Empty)
                                                   .Replace("[#s4]", (nedtype - atrrVal) + string.Empty);
                                // Informational alert; its close callback does nothing.
                                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemOneAlert, null,
                                    (BaseAlert view) =>
                                    {
                                        SystemOneAlert sysAlert = (SystemOneAlert) view;
                                        sysAlert.F_Refresh(msg, string.Empty);
                                    }, (type3, b3) =>
                                    {
                                        
                                    });
                            }
                        }
                    }
                }
            }

            m_inFirst = !m_inFirst;
            // onBelmezaClick re-runs Init with the flipped flag, so m_type, m_talentList and the
            // sprites follow the new path. updateGenius then recounts and calls refreshAnotherType
            // for the path now hidden, which also resets m_firstAttrCheck for the next switch.
            onBelmezaClick();
            updateGenius();
        }

        /// <summary>
        /// Handler for UpdateGenius, also called directly; pParam is not read. Refreshes the
        /// selected tile's details, then the three tab totals of the shown path and the other
        /// path's button label.
        /// </summary>
        private void updateGenius(params object[] pParam)
        {
            if (m_currentSel != null)
            {
                F_Choose(m_currentSel);
            }

            // Skipped until a path has loaded; the counting mirrors Start, sharing one id set
            // across the three lists.
            if (m_talentList != null)
            {
                int belmezaCount      = 0;
                int defCount      = 0;
                int normalCount   = 0;
                Dictionary<int, bool> geniusCount = new Dictionary<int, bool>();
                SkillModel skillModel = SkillMgr.GetInstance().V_SkillModel;
                for (int i = 0; i < m_talentList.V_AttackList.Count; i++)
                {
                    CGeniusSkill skill = m_talentList.V_AttackList[i];
                    if (geniusCount.ContainsKey(skill.q_skill_id))
                    {
                        continue;
                    }
                    geniusCount[skill.q_skill_id] = true;
                    if (skillModel.V_GeniusInfo.ContainsKey(skill.q_skill_id))
                    {
                        belmezaCount += skillModel.V_GeniusInfo[skill.q_skill_id][0];
                    }
                }

                for (int i = 0; i < m_talentList.V_DefList.Count; i++)
                {
                    CGeniusSkill skill = m_talentList.V_DefList[i];
                    if (geniusCount.ContainsKey(skill.q_skill_id))
                    {
                        continue;
                    }
                    geniusCount[skill.q_skill_id] = true;
                    if (skillModel.V_GeniusInfo.ContainsKey(skill.q_skill_id))
                    {
                        defCount += skillModel.V_GeniusInfo[skill.q_skill_id][0];
                    }
                }

                for (int i = 0; i < m_talentList.V_CommonList.Count; i++)
                {
                    CGeniusSkill skill = m_talentList.V_CommonList[i];
                    if (geniusCount.ContainsKey(skill.q_skill_id))
                    {
                        continue;
                    }
                    geniusCount[skill.q_skill_id] = true;
                    if (skillModel.V_GeniusInfo.ContainsKey(skill.q_skill_id))
                    {
                        normalCount += skillModel.V_GeniusInfo[skill.q_skill_id][0];
                    }
                }

                // Each label gets its tab's total through that tab's localized format string.
                m_belmezaDescLabel.text = string.Format(Localization.Get("design_genius_desc19"), belmezaCount);
                m_defDescLabel.text = string.Format(Localization.Get("design_genius_desc20"), defCount);
                m_commonDescLabel.text = string.Format(Localization.Get("design_genius_desc21"), normalCount);

                refreshAnotherType();
            }
        }

        /// <summary>
        /// Works on the path not shown: finds its (1,1) attack row for the next switch check and
        /// totals all points invested in it for the switch button label.
        /// </summary>
        private void refreshAnotherType()
        {
            int type = 0;
            int job  = (int)m_job;
            if (m_inFirst)
            {
                type = DBMgr.GetInstance().V_SkillConfigDB.F_GetSecondType(job);
            }
            else
            {
                type = DBMgr.GetInstance().V_SkillConfigDB.F_GetFirstType(job);
            }

            TalentSkillList     tempList   = DBMgr.GetInstance().V_SkillConfigDB.F_GetTalentList(job, type);
            Dictionary<int, bool> geniusCount = new Dictionary<int, bool>();
            SkillModel          skillModel = SkillMgr.GetInstance().V_SkillModel;
            int                 total      = 0;
            for (int i = 0; i < tempList.V_AttackList.Count; i++)
            {
                CGeniusSkill skill = tempList.V_AttackList[i];
                // Checked before the duplicate skip, so any row at (1,1) counts and the last such
                // row wins; if none exists, m_firstAttrCheck keeps its earlier value.
                if (skill.q_x == 1 && skill.q_y == 1)
                {
                    m_firstAttrCheck = skill;
                }
                if (geniusCount.ContainsKey(skill.q_skill_id))
                {
                    continue;
                }
                geniusCount[skill.q_skill_id] = true;
                if (skillModel.V_GeniusInfo.ContainsKey(skill.q_skill_id))
                {
                    total += skillModel.V_GeniusInfo[skill.q_skill_id][0];
                }
            }
            
            for (int i = 0 ; i < tempList.V_DefList.Count ; i++)
            {
                CGeniusSkill skill = tempList.V_DefList[i];

                if (geniusCount.ContainsKey(skill.q_skill_id))
                {
                    continue;
                }
                geniusCount[skill.q_skill_id] = true;
                if (skillModel.V_GeniusInfo.ContainsKey(skill.q_skill_id))
                {
                    total += skillModel.V_GeniusInfo[skill.q_skill_id][0];
                }
            }

            for (int i = 0 ; i < tempList.V_CommonList.Count ; i++)
            {
                CGeniusSkill skill = tempList.V_CommonList[i];
                if (geniusCount.ContainsKey(skill.q_skill_id))
                {
                    continue;
                }
                geniusCount[skill.q_skill_id] = true;
                if (skillModel.V_GeniusInfo.ContainsKey(skill.q_skill_id))
                {
                    total += skillModel.V_GeniusInfo[skill.q_skill_id][0];
                }
            }


            string typeTxt = getTypeText(type);
            // The desc24 wording is used only when the first path is shown and nothing is invested
            // in the second; otherwise the label reads type name, desc22 text and the total, so a
            // total of 7 appends "(7)".
            if (m_inFirst && total == 0)
            {
                m_changelabel.text = string.Format(Localization.Get("design_genius_desc24"), typeTxt);
            }
            else
            {
                m_changelabel.text = typeTxt + Localization.Get("design_genius_desc22") + "(" + total + ")";
            }
        }

        /// <summary>
        /// Maps a path type to its localized attribute name with the same keys as getPart1 and
        /// onChangeClick; other values give an empty string.
        /// </summary>
        private string getTypeText(int pType)
        {
            string typeTxt = string.Empty;
            switch (pType)
            {
                case 1:
                    typeTxt = Localization.Get("design_genius_desc6");
                    break;
                case 2:
                    typeTxt = Localization.Get("design_genius_desc8");
                    break;
                case 3:
                    typeTxt = Localization.Get("design_genius_desc7");
                    break;
                case 4:
                    typeTxt = Localization.Get("design_genius_desc9");
                    break;
            }

            return typeTxt;
        }

        /// <summary>
        /// Handler for GeniusPoint, also called from Start; shows the model's current point count.
        /// </summary>
        private void updateGeniusPoint(params object[] pParam)
        {
            m_lastPoint.text = SkillMgr.GetInstance().V_SkillModel.V_GeniusPoint + string.Empty;
        }

        /// <summary>
        /// Resets the grid for a rebuild and loads the path chosen by pIsFirst into m_type and
        /// m_talentList, with that path's sprites, outline colour and title. Each tab handler calls
        /// this first, so it also clears the tab markers and m_checkDic.
        /// </summary>
        private void Init(bool pIsFirst = true)
        {
            m_belmezaSel.SetActive(false);
            m_defSel.SetActive(false);
            m_commonSel.SetActive(false);
            
            m_checkDic.Clear(); 

            // Pooled tiles are hidden and deselected, not destroyed; refreshTargetList shows the
            // ones it reuses.
            for (int i = 0; i < m_talentItemList.Count; i++)
            {
                m_talentItemList[i].gameObject.SetActive(false);
                m_talentItemList[i].F_ClearChoose();
            }

            int job = (int) m_job;
            if (pIsFirst)
            {
                m_type = DBMgr.GetInstance().V_SkillConfigDB.F_GetFirstType(job);

                m_belmezaDescSprite.spriteName      = "tianfu_0007";
                m_defDescSprite.spriteName      = "tianfu_0008";
                m_commonDescSprite.spriteName   = "tianfu_0009";
                m_changeSprite.spriteName       = "tianfu_0003";
                m_changeBtn.normalSprite        = "tianfu_0003";
                m_changelabel.effectColor       = new Color32(30, 60, 12, 255);
            }
            else
            {
                m_type = DBMgr.GetInstance().V_SkillConfigDB.F_GetSecondType(job);
                m_belmezaDescSprite.spriteName      = "tianfu_0011";
                m_defDescSprite.spriteName      = "tianfu_0012";
                m_commonDescSprite.spriteName   = "tianfu_0013";
                m_changeSprite.spriteName       = "tianfu_0002";
                m_changeBtn.normalSprite        = "tianfu_0002";
                m_changelabel.effectColor       = new Color32(60, 34, 12, 255);
            }

            m_talentList = DBMgr.GetInstance().V_SkillConfigDB.F_GetTalentList(job, m_type);
            // Title keys follow the same type mapping as getTypeText.
            switch (m_type)
            {
                case 1:
                    m_bigTitleLabel.text = Localization.Get("design_genius_desc6") + Localization.Get("design_genius_desc22");
                    break;
                case 2:
                    m_bigTitleLabel.text = Localization.Get("design_genius_desc8") + Localization.Get("design_genius_desc22");
                    break;
                case 3:
                    m_bigTitleLabel.text = Localization.Get("design_genius_desc7") + Localization.Get("design_genius_desc22");
                    break;
                case 4:
                    m_bigTitleLabel.text = Localization.Get("design_genius_desc9") + Localization.Get("design_genius_desc22");
                    break;
            }
        }

        /// <summary>
        /// Tries to add a point to the selected talent. Checks run in a fixed order, and the first
        /// failure shows its own message and stops: job level below 4, already at top level,
        /// prerequisite talent, points in the needed tabs, attribute need, then point cost.
        /// F_ReqActive is sent with the skill id only when all of them pass.
        /// </summary>
        private void onAddPoint()
        {
            if (m_currentSel != null)
            {
                // The job level comes from the raw job, while m_job uses the base job.
                if (UtilJob.F_GetJobLevel(BattleMgr.GetInstance().V_UserModel.V_Job) < 4)
                {
                    CSystemmessage msgCfg =
                        DBMgr.GetInstance()
                            .V_SystemmessageConfigDB.GetSystemMessageConfig(188008);
                    if (msgCfg != null)
                    {
                        string msg = msgCfg.q_system_message;
                        UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemOneAlert, null,
                            (BaseAlert view) =>
                            {
                                SystemOneAlert sysAlert = (SystemOneAlert) view;
                                sysAlert.F_Refresh(msg, string.Empty);
                            }, (type3, b3) =>
                            {
                                
                            });
                    }

                    return;
                }

                // These flags come from the last F_Choose, which updateGenius reruns when levels
                // change, so they match the details on screen.
                if (!m_notMaxLevel)
                {
                    CSystemmessage msgCfg =
                        DBMgr.GetInstance()
                            .V_SystemmessageConfigDB.GetSystemMessageConfig(188012);
                    if (msgCfg != null)
                    {
                        string msg = msgCfg.q_system_message;
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[]{msg}, false);
                    }

                    return;
                }
                
                if (!m_preCon)
                {
                    CSystemmessage msgCfg =
                        DBMgr.GetInstance()
                            .V_SystemmessageConfigDB.GetSystemMessageConfig(188009);
                    if (msgCfg != null)
                    {
                        string msg = msgCfg.q_system_message;
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[]{msg}, false);
                    }

                    return;
                }

                if (!m_bigCon)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { m_bigDesc }, false);
                    return;
                }

                if (!m_attrEnough)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { m_attrDesc }, false);
                    return;
                }

                // Compares the talent's q_cost_point with the current points; a cost of 3 with 2
                // points left shows message 188013.
                if (m_currentSel != null && m_currentSel.V_TalendSkill.q_cost_point > SkillMgr.GetInstance().V_SkillModel.V_GeniusPoint)
                {
                    CSystemmessage msgCfg =
                        DBMgr.GetInstance()
                            .V_SystemmessageConfigDB.GetSystemMessageConfig(188013);
                    if (msgCfg != null)
                    {
                        string msg = msgCfg.q_system_message;
                        UIManager.GetInstance()
                            .F_ShowTips(EM_TipsType.SystemTips, new object[] {msg}, false);
                    }

                    return;

                }

                SkillMgr.GetInstance().V_SkillLogic.F_ReqActive(m_currentSel.V_TalendSkill.q_skill_id);
            }
        }

        /// <summary>
        /// Resets talents. Without any learned talent it shows 188007. Otherwise global config 732
        /// gives the reset item as itemId_count: if the bag holds enough, the reset window opens;
        /// if not, the player is offered to buy it from the private shop.
        /// </summary>
        private void onReset()
        {
            if (!SkillMgr.GetInstance().V_SkillModel.V_HasTalent)
            {
                CSystemmessage msgCfg =
                    DBMgr.GetInstance()
                        .V_SystemmessageConfigDB.GetSystemMessageConfig(188007);
                if (msgCfg != null)
                {
                    string msg = msgCfg.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { msg }, false);
                }

                return;
            }

            // int.Parse throws if the config string is not two integers joined by '_'.
            string[] kvs = DBMgr.GetInstance()
                               .V_CGlobalConfigDB.GetGlobalConfig(732).q_string_value.Split('_');

            int goodId  = int.Parse(kvs[0]);
            int goodNum = int.Parse(kvs[1]);
            int count   = BagMgr.GetInstance().V_BagModel.F_GetItemCount(goodId);
            if (count >= goodNum)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinClearTalent);
            }
            else
            {
                CShop cs = DBMgr.GetInstance().V_ShopConfigDB.F_GetPrivateShopInfoByItemId(goodId);
                // With no shop entry for the item, the button does nothing more.
                if (cs == null)
                {
                    return;
                }
                // 弹出确认框
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (view) =>
                    {
                        SystemTwoAlert sysAlert = (SystemTwoAlert) view;
                        CSystemmessage msgCfg =
                            DBMgr.GetInstance()
                                .V_SystemmessageConfigDB.GetSystemMessageConfig(188004);
                        if (msgCfg != null)
                        {
                            string msg = msgCfg.q_system_message.Replace("[#s1]", cs.q_gold + string.Empty);
                            sysAlert.F_Refresh(msg, string.Empty, string.Empty, string.Empty, 0);
                        }
                        
                    }, (type, b) =>
                    {
                        // On confirmation: not enough gold opens the gold purchase panel, a full
                        // bag shows 162003, and otherwise one item is bought.
                        if (b != null && b.Length > 0 && (bool)b[0])
                        {
                            // 购买并打开洗天赋
                            if (BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD) < cs.q_gold)
                            {
                                UIManager.GetInstance().F_ShowBuyGoldPanel((Type, b1) =>
                                    {
                                        
                                    });
                            }
                            else if (BagMgr.GetInstance().V_BagModel.F_GetPackSpace() <= 0)
                            {
                                CSystemmessage msgCfg =
                                    DBMgr.GetInstance()
                                        .V_SystemmessageConfigDB.GetSystemMessageConfig(162003);
                                if (msgCfg != null)
                                {
                                    string msg = msgCfg.q_system_message;
                                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { msg }, false);
                                }
                                
                            }
                            else
                            {
                                // Sends the purchase and at once, without waiting for a reply,
                                // shows 188005 with the second type in [#s1] and the first type in
                                // [#s2]; confirming that sends F_ReqActive with -1 in place of a
                                // skill id.
                                BattleMgr.GetInstance().V_ShopNetLogic.F_ReqBuyItem(cs.q_id, 1);

                                int job = (int) m_job;
                                int second = DBMgr.GetInstance().V_SkillConfigDB.F_GetSecondType(job);
                                int first = DBMgr.GetInstance().V_SkillConfigDB.F_GetFirstType(job);

                                string type1Txt = getTypeText(second);
                                string type2Txt = getTypeText(first);

                                // 弹出提示框
                                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemOneAlert, null,
                                    (BaseAlert view) =>
                                    {
                                        SystemOneAlert sysAlert = (SystemOneAlert) view;
                                        CSystemmessage msgCfg =
                                            DBMgr.GetInstance()
                                                .V_SystemmessageConfigDB.GetSystemMessageConfig(188005);
                                        if (msgCfg != null)
                                        {
                                            string msg = msgCfg.q_system_message.Replace("[#s1]", type1Txt).Replace("[#s2]", type2Txt);
                                            sysAlert.F_ChangeBtnDesc(Localization.Get("design_genius_desc17"));
                                            sysAlert.F_Refresh(msg, string.Empty);
                                        }
                                        
                                        
                                    }, (type3, b3) =>
                                    {
                                        if (b3 != null && b3.Length > 0 && (bool)b3[0])
                                        {
                                            SkillMgr.GetInstance().V_SkillLogic.F_ReqActive(-1);
                                        }
                                    });
                            }
                        }
                    });
            }
        }


        /// <summary>
        /// Puts the condition flags back to true and empties both tips so F_Choose recomputes them
        /// from scratch; m_attrText is left as is.
        /// </summary>
        private void resetState()
        {
            m_pointEnough = true;
            m_attrEnough  = true;
            m_notMaxLevel = true;
            m_preCon      = true;
            m_bigCon      = true;
            m_bigDesc     = string.Empty;
            m_attrDesc    = string.Empty;
        }

        /// <summary>
        /// Selects a tile and fills the detail area (icon, level, requirement text and
        /// descriptions), and sets the flags onAddPoint reads. It is public, so it can be called
        /// from outside this class; a null item is ignored.
        /// </summary>
        public void F_Choose(TalentItem pItem)
        {
            if (pItem == null)
            {
                return;
            }

            resetState();

            // Only the given tile keeps its selected state.
            m_currentSel = pItem;
            m_btnEffect.SetActive(false);
            for (int i = 0; i < m_talentItemList.Count; i++)
            {
                m_talentItemList[i].F_ClearChoose();
            }
            pItem.F_Choose();

            CGeniusSkill gs = pItem.V_TalendSkill;
            if (gs != null)
            {
                string          path  = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, gs.q_icon);
                // A talent without an icon stops here, leaving the level, requirement and
                // description labels as they were and every flag still true.
                if (string.IsNullOrEmpty(gs.q_icon))
                {
                    return;
                }
                
                AtlasHelper.GetInstance().F_ChangeImageAtlas(m_talentIcon, path, false, gs.q_icon);
                SkillModel skillModel = SkillMgr.GetInstance().V_SkillModel;
                // Defaults to level 0 of q_max_level; V_GeniusInfo holds [current, top] for
                // learned talents. Equal values mean top level, e.g. 3/3, and an unlearned talent
                // with q_max_level 0 also counts as top level at 0/0.
                int[]      level      = new int[]{0, gs.q_max_level};
                if (skillModel.V_GeniusInfo.ContainsKey(gs.q_skill_id))
                {
                   level[0] = skillModel.V_GeniusInfo[gs.q_skill_id][0];
                   level[1] = skillModel.V_GeniusInfo[gs.q_skill_id][1];
                }

                if (level[0] == level[1])
                {
                    m_btnLabel.text = Localization.Get("design_genius_desc27");
                    m_notMaxLevel = false;
                }
                else
                {
                    m_notMaxLevel   = true;
                    m_btnLabel.text = Localization.Get("design_genius_desc15");
                }

                    
                
                // Shown as current/top, e.g. 2/5.
                m_levelLabel.text = string.Format("{0}/{1}", level[0], level[1]);
                m_nameLabel.text  = gs.q_name;

                // Unlearned talents show a black icon.
                if (level[0] == 0)
                {
                    m_talentIcon.color = Color.black;
                }
                else
                {
                    m_talentIcon.color = Color.white;
                }

                // Joins the three parts with line breaks. Only part2 and part3 gives part2, break,
                // part3; part1 with part3 gives part1, break, part3; part1 with part2 and an empty
                // part3 ends in a break.
                string attrConStr = string.Empty;
                // Each call also sets its flag and tip: getPart1 sets m_attrEnough and m_attrDesc,
                // getPart2 sets m_bigCon and m_bigDesc, and getPart3 sets m_preCon.
                string part1      = getPart1(gs);
                string part2      = getPart2(gs, skillModel);
                string part3      = getPart3(gs, skillModel);

                attrConStr += part1;
                if (!string.IsNullOrEmpty(attrConStr))
                {
                    attrConStr += "\n";
                }
                
                attrConStr += part2;
                
                if(!string.IsNullOrEmpty(attrConStr) && !string.IsNullOrEmpty(part2))
                {
                    attrConStr += "\n";
                }
                
                attrConStr += part3;

                m_needAttrTypeLabel.text = attrConStr;
                m_nextDescLabel.text = string.Empty;
                // Walks every row of this skill id and picks descriptions by q_level. At level 0
                // of 3, row 1 goes to next and row 3 to current. At level 2 of 3, row 2 goes to
                // current and row 3 to next. At level 0 of 1, row 1 fills both, since the
                // next-level branch matches first. At level 3 of 3, only current is set.
                if (m_talentList != null)
                {
                    int level1 = level[0];
                    int level2 = level[1];
                    if (level1 == 0)
                    {
                        m_currentDescLabel.text = Localization.Get("design_genius_desc23");
                    }
                    else
                    {
                        m_currentDescLabel.text = Localization.Get("design_genius_desc12");
                    }
                    for (int i = 0; i < m_talentList.V_AttackList.Count; i++)
                    {
                        CGeniusSkill skill = m_talentList.V_AttackList[i];
                        if (skill.q_skill_id == gs.q_skill_id)
                        {
                            if (skill.q_level == level1 && level1 != 0)
                            {
                                m_descLabel.text = skill.q_desc;
                            }
                            else if (skill.q_level == level1 + 1)
                            {
                                m_nextDescLabel.text = skill.q_desc;
                                if (level2 == 1)
                                {
                                    m_descLabel.text = skill.q_desc;
                                }
                            }
                            else if (skill.q_level == level2 && level1 == 0)
                            {
                                m_descLabel.text = skill.q_desc;
                            }
                        }
                    }

                    // The same matching repeats for the defence and common lists, since the skill
                    // id may sit in any of them.
                    for (int i = 0; i < m_talentList.V_DefList.Count; i++)
                    {
                        CGeniusSkill skill = m_talentList.V_DefList[i];
                        if (skill.q_skill_id == gs.q_skill_id)
                        {
                            if (skill.q_level == level1 && level1 != 0)
                            {
                                m_descLabel.text = skill.q_desc;
                            }
                            else if (skill.q_level == level1 + 1)
                            {
                                m_nextDescLabel.text = skill.q_desc;
                                if (level2 == 1)
                                {
                                    m_descLabel.text = skill.q_desc;
                                }
                            }
                            else if (skill.q_level == level2 && level1 == 0)
                            {
                                m_descLabel.text = skill.q_desc;
                            }
                        }
                    }

                    for (int i = 0; i < m_talentList.V_CommonList.Count; i++)
                    {
                        CGeniusSkill skill = m_talentList.V_CommonList[i];
                        if (skill.q_skill_id == gs.q_skill_id)
                        {
                            if (skill.q_level == level1 && level1 != 0)
                            {
                                m_descLabel.text = skill.q_desc;
                            }
                            else if (skill.q_level == level1 + 1)
                            {
                                m_nextDescLabel.text = skill.q_desc;
                                if (level2 == 1)
                                {
                                    m_descLabel.text = skill.q_desc;
                                }
                            }
                            else if (skill.q_level == level2 && level1 == 0)
                            {
                                m_descLabel.text = skill.q_desc;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the attribute requirement text from q_need_attribute_point, with type_value
        /// entries joined by '|'. Each line is the desc5 format with the attribute name and
        /// value/need, wrapped in desc29 formatting when short and desc28 otherwise. Any short
        /// entry clears m_attrEnough and sets m_attrDesc from message 188011, so with several short
        /// entries the tip describes the last one.
        /// </summary>
        private string getPart1(CGeniusSkill pGeniusSkill)
        {
            string attrConStr = string.Empty;
            m_attrEnough = true;
            if (!string.IsNullOrEmpty(pGeniusSkill.q_need_attribute_point))
            {
                string[] attrPoints = pGeniusSkill.q_need_attribute_point.Split('|');
                for (int j = 0; j < attrPoints.Length; j++)
                {
                    string[] kvs = attrPoints[j].Split('_');

                    int atrrtype = int.Parse(kvs[0]);
                    int nedtype  = int.Parse(kvs[1]);

                    if (j > 0)
                    {
                        attrConStr += "\n";
                    }

                    int    atrrVal = 0;
                    string colorCon = string.Empty;
                    // A type outside 1 to 4 adds no text, but with the value left at 0 it still
                    // counts as short whenever its need is above 0.
                    switch (atrrtype)
                    {
                        case 1:
                            atrrVal = BattleMgr.GetInstance().V_UserModel.F_GetBaseProperty(
                                EM_PlayerBasePropertyType.LiLiang);
                            if (atrrVal < nedtype)
                            {
                                colorCon = string.Format(Localization.Get("design_genius_desc29"), atrrVal + "/" + nedtype);
                                m_attrText = Localization.Get("design_genius_desc6");
                            }
                            else
                            {
                                colorCon = string.Format(Localization.Get("design_genius_desc28"), atrrVal + "/" + nedtype);
                            }
                            attrConStr += string.Format(Localization.Get("design_genius_desc5"),
                                Localization.Get("design_genius_desc6"), colorCon);
                            break;
                        case 2:
                            atrrVal = BattleMgr.GetInstance().V_UserModel.F_GetBaseProperty(
                                EM_PlayerBasePropertyType.TiLi);
                            if (atrrVal < nedtype)
                            {
                                colorCon = string.Format(Localization.Get("design_genius_desc29"), atrrVal + "/" + nedtype);
                                m_attrText = Localization.Get("design_genius_desc8");
                            }
                            else
                            {
                                colorCon = string.Format(Localization.Get("design_genius_desc28"), atrrVal + "/" + nedtype);
                            }
                            attrConStr += string.Format(Localization.Get("design_genius_desc5"),
                                Localization.Get("design_genius_desc8"), colorCon);
                            break;
                        case 3:
                            atrrVal = BattleMgr.GetInstance().V_UserModel.F_GetBaseProperty(
                                EM_PlayerBasePropertyType.MinJie);
                            if (atrrVal < nedtype)
                            {
                                colorCon = string.Format(Localization.Get("design_genius_desc29"), atrrVal + "/" + nedtype);
                                m_attrText = Localization.Get("design_genius_desc7");
                            }
                            else
                            {
                                colorCon = string.Format(Localization.Get("design_genius_desc28"), atrrVal + "/" + nedtype);
                            }
                            attrConStr += string.Format(Localization.Get("design_genius_desc5"),
                                Localization.Get("design_genius_desc7"), colorCon);
                            break;
                        case 4:
                            atrrVal = BattleMgr.GetInstance().V_UserModel.F_GetBaseProperty(
                                EM_PlayerBasePropertyType.ZhiLi);
                            if (atrrVal < nedtype)
                            {
                                colorCon = string.Format(Localization.Get("design_genius_desc29"), atrrVal + "/" + nedtype);
                                m_attrText = Localization.Get("design_genius_desc9");
                            }
                            else
                            {
                                colorCon = string.Format(Localization.Get("design_genius_desc28"), atrrVal + "/" + nedtype);
                            }
                            attrConStr += string.Format(Localization.Get("design_genius_desc5"),
                                Localization.Get("design_genius_desc9"), colorCon);
                            break;
                    }

                    // Example: a need of 20 with MinJie at 15 gives [#s2] 20 and [#s3] 5.
                    if (atrrVal < nedtype)
                    {
                        CSystemmessage msgCfg =
                            DBMgr.GetInstance()
                                .V_SystemmessageConfigDB.GetSystemMessageConfig(188011);
                        if (msgCfg != null)
                        {
                            m_attrDesc = msgCfg.q_system_message.Replace("[#s1]", m_attrText)
                                           .Replace("[#s2]", nedtype + string.Empty)
                                           .Replace("[#s3]", (nedtype - atrrVal) + string.Empty);
                        }

                        m_attrEnough = false;
                    }
                }
            }

            return attrConStr;
        }

        /// <summary>
        /// Builds the points-in-tabs requirement from q_need_point, split on '|'. Field 1 lists tab
        /// types joined by '_' (1 attack, 2 defence, 3 common) and field 2 is the required total;
        /// field 0 is not read. Totals come from m_talentList, so only the shown path counts.
        /// </summary>
        private string getPart2(CGeniusSkill pGeniusSkill, SkillModel pModel)
        {
            string matchTalentType = string.Empty;
            if (!string.IsNullOrEmpty(pGeniusSkill.q_need_point))
            {
                string[]        splitTalent = pGeniusSkill.q_need_point.Split('|');
                string[]        types       = splitTalent[1].Split('_');
                int             point       = 0;
                // One id set across the listed tabs, so each skill is counted once; only learned
                // skills add their current level.
                Dictionary<int, bool> geniusCount = new Dictionary<int, bool>();
                for (int j = 0; j < types.Length; j++)
                {
                    if (j > 0)
                    {
                        matchTalentType += Localization.Get("design_genius_desc14");
                    }

                    int type = int.Parse(types[j]);
                    switch (type)
                    {
                        case 1:
                            for (int i = 0; i < m_talentList.V_AttackList.Count; i++)
                            {
                                CGeniusSkill skill = m_talentList.V_AttackList[i];
                                if (pModel.V_GeniusInfo.ContainsKey(skill.q_skill_id))
                                {
                                    if (geniusCount.ContainsKey(skill.q_skill_id))
                                    {
                                        continue;
                                    }
                                    geniusCount[skill.q_skill_id] = true;
                                    point += pModel.V_GeniusInfo[skill.q_skill_id][0];
                                }
                            }

                            matchTalentType += Localization.Get("design_genius_desc1");
                            break;
                        case 2:
                            for (int i = 0; i < m_talentList.V_DefList.Count; i++)
                            {
                                CGeniusSkill skill = m_talentList.V_DefList[i];
                                if (pModel.V_GeniusInfo.ContainsKey(skill.q_skill_id))
                                {
                                    if (geniusCount.ContainsKey(skill.q_skill_id))
                                    {
                                        continue;
                                    }
                                    geniusCount[skill.q_skill_id]  = true;
                                    point += pModel.V_GeniusInfo[skill.q_skill_id][0];
                                }
                            }

                            matchTalentType += Localization.Get("design_genius_desc2");
                            break;
                        case 3:
                            for (int i = 0; i < m_talentList.V_CommonList.Count; i++)
                            {
                                CGeniusSkill skill = m_talentList.V_CommonList[i];
                                if (pModel.V_GeniusInfo.ContainsKey(skill.q_skill_id))
                                {
                                    if (geniusCount.ContainsKey(skill.q_skill_id))
                                    {
                                        continue;
                                    }
                                    geniusCount[skill.q_skill_id] = true;
                                    point += pModel.V_GeniusInfo[skill.q_skill_id][0];
                                }
                            }

                            matchTalentType += Localization.Get("design_genius_desc3");
                            break;
                    }
                }

                // Example: with field 1 "1_2" and field 2 "10", 4 points in attack and 3 in
                // defence give 7, short by 3. m_bigCon becomes false and m_bigDesc holds 188010
                // with [#s3] 3.
                if (point < int.Parse(splitTalent[2]))
                {
                    CSystemmessage msgCfg =
                        DBMgr.GetInstance()
                            .V_SystemmessageConfigDB.GetSystemMessageConfig(188010);
                    if (msgCfg != null)
                    {
                        m_bigDesc = msgCfg.q_system_message.Replace("[#s1]", matchTalentType)
                                          .Replace("[#s2]", splitTalent[2])
                                          .Replace("[#s3]", (int.Parse(splitTalent[2]) - point) + string.Empty);
                    }

                    m_bigCon = false;
                }

                string colorCon = string.Empty;
                if (point < int.Parse(splitTalent[2]))
                {
                    colorCon = string.Format(Localization.Get("design_genius_desc29"), (point + "/" + splitTalent[2]));
                }
                else
                {
                    colorCon = string.Format(Localization.Get("design_genius_desc28"), (point + "/" + splitTalent[2]));
                }
                // Wraps the joined tab names and the formatted point/need into the desc10 format.
                matchTalentType = string.Format(Localization.Get("design_genius_desc10"), matchTalentType, colorCon);
            }

            return matchTalentType;
        }

        /// <summary>
        /// Builds prerequisite lines from q_need_genius, with id_level entries joined by '|'. The
        /// prerequisite is looked up only in m_targetList, the open tab; an id not found there adds
        /// no text and sets no flag, though the line break before later entries is still added.
        /// </summary>
        private string getPart3(CGeniusSkill pGeniusSkill, SkillModel pModel)
        {
            string preTalent = string.Empty;
            if (!string.IsNullOrEmpty(pGeniusSkill.q_need_genius))
            {
                string[] preParts = pGeniusSkill.q_need_genius.Split('|');
                for (int k = 0; k < preParts.Length; k++)
                {
                    if (k > 0)
                    {
                        preTalent += "\n";
                    }

                    string[]      kvs   = preParts[k].Split('_');
                    int           preId = int.Parse(kvs[0]);
                    int           level = int.Parse(kvs[1]);
                    CGeniusSkill preSkill = null;
                    if (m_targetList != null)
                    {
                        for (int i = 0; i < m_targetList.Count; i++)
                        {
                            CGeniusSkill skill = m_targetList[i];
                            if (skill.q_skill_id == preId)
                            {
                                preSkill = skill;
                                break;
                            }
                        }
                    }
                    

                    if (preSkill != null)
                    {
                        int p0 = 0;
                        if (pModel.V_GeniusInfo.ContainsKey(preSkill.q_skill_id))
                        {
                            p0 = pModel.V_GeniusInfo[preSkill.q_skill_id][0];
                        }

                        // A current level below the needed one, e.g. 1 of 2, clears m_preCon and
                        // wraps both the name and 1/2 in desc29 formatting.
                        if (p0 < level)
                        {
                            m_preCon = false;
                        }

                        string part2 = string.Empty;
                        string part3 = string.Empty;
                        if (p0 < level)
                        {
                            part2 = string.Format(Localization.Get("design_genius_desc29"), p0 + "/" + level);
                            part3 = string.Format(Localization.Get("design_genius_desc29"), preSkill.q_name);

                        }
                        else
                        {
                            part2 = string.Format(Localization.Get("design_genius_desc28"), p0 + "/" + level);
                            part3 = string.Format(Localization.Get("design_genius_desc28"), preSkill.q_name);
                        }
                        preTalent += string.Format(Localization.Get("design_genius_desc11"),
                            part3, part2);
                    }
                }
            }

            return preTalent;
        }

        /// <summary>
        /// Attack tab: rebuilds the grid from the shown path's attack list and titles it with the
        /// path name and the desc1 tab name.
        /// </summary>
        private void onBelmezaClick()
        {
            Init(m_inFirst);
            m_targetList = m_talentList.V_AttackList;
            refreshTargetList(m_targetList);
            m_fullTitleLable.text = getTitleTxt() + Localization.Get("script_PanelTalent_desc0") + Localization.Get("design_genius_desc1");
            m_belmezaSel.SetActive(true);
        }

        /// <summary>
        /// Path name for m_type, with the same mapping as getTypeText; empty for other values.
        /// </summary>
        private string getTitleTxt()
        {
            switch (m_type)
            {
                case 1:
                    return Localization.Get("design_genius_desc6");
                case 2:
                    return Localization.Get("design_genius_desc8");
                case 3:
                    return Localization.Get("design_genius_desc7");
                case 4:
                    return Localization.Get("design_genius_desc9");
            }

            return string.Empty;
        }

        /// <summary>
        /// Places one tile per skill id, using the first row of each id and skipping later rows
        /// through m_checkDic. A tile is reused from the pool by row index when one exists there;
        /// otherwise a new clone of m_talentItem is appended. The tile at (1,1) is selected
        /// afterwards, and if none exists m_currentSel keeps its earlier value.
        /// </summary>
        private void refreshTargetList(List<CGeniusSkill> pTargetList)
        {
            TalentItem defItem = null;
            for (int i = 0; i < pTargetList.Count; i++)
            {
                TalentItem item = null;
                CGeniusSkill target = pTargetList[i];
                if (m_checkDic.ContainsKey(target.q_skill_id))
                {
                    continue;
                }
                m_checkDic.Add(target.q_skill_id, true);
                if (i < m_talentItemList.Count)
                {
                    item = m_talentItemList[i];
                }
                else
                {
                    
                    item = Instantiate(m_talentItem);
                    m_talentItemList.Add(item);
                }
                
                item.F_MsgIn(pTargetList[i]);
                // Tiles are parented under the template's parent and set to unit scale before
                // positioning.
                item.transform.parent        = m_talentItem.transform.parent;
                item.gameObject.SetActive(true);
                item.transform.localScale    = Vector3.one;
                // Cell (1,1) lands on m_originPos; each step in q_x moves 142 right and each step
                // in q_y moves 115 down.
                item.transform.localPosition = m_originPos + new Vector3((target.q_x - 1) * m_horilizeGap, -(target.q_y - 1) * m_verticalGap);
                item.F_ClearChoose();
                if (item.V_TalendSkill.q_x == 1 && item.V_TalendSkill.q_y == 1)
                {
                    defItem = item;
                }
            }

            if (defItem != null)
            {
                F_Choose(defItem);
            }
            

            // Returns the scroll view to its start after the grid changes.
            m_scrollView.ResetPosition();
        }

        /// <summary>
        /// Defence tab: the same steps as onBelmezaClick, with the defence list and the desc2 name.
        /// </summary>
        private void onDefClick()
        {
            Init(m_inFirst);
            m_targetList = m_talentList.V_DefList;
            refreshTargetList(m_targetList);
            m_fullTitleLable.text = getTitleTxt() + Localization.Get("script_PanelTalent_desc0") + Localization.Get("design_genius_desc2");
            m_defSel.SetActive(true);
        }

        /// <summary>
        /// Common tab: the same steps, with the common list and the desc3 name.
        /// </summary>
        private void onNormalClick()
        {
            Init(m_inFirst);
            m_targetList = m_talentList.V_CommonList;
            refreshTargetList(m_targetList);
            m_fullTitleLable.text = getTitleTxt() + Localization.Get("script_PanelTalent_desc0") + Localization.Get("design_genius_desc3");
            m_commonSel.SetActive(true);
        }

        #endregion
    }
}
