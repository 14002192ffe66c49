/*
 * Drives one skill button in the plot scene: binds a skill item, draws its icon, cooldown fill and
 * countdown, and fires the skill on click or hold. F_Refresh resolves or creates the item,
 * registers it in PlotManager's usable-skill dictionary and reads its cooldown. Update then polls
 * the cooldown each frame, toggles the god effect while the countdown is hidden, and for
 * normal-skill buttons rebinds to the first ready skill of the job. Clicking the skill matching
 * the GodSkillInfo from F_SetGodSkillInfo casts it, adds the god bonuses and swaps the avatar;
 * other skills are queued or cast on a chosen target.
 */
using System.Collections.Generic;
using UnityEngine;
using MU.Tool;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Skill;
using MU.Entity;
using MU.Define;
using MU.UI;
using Core.Asset;
using MU.Data.Config;
using MU.Manager;
using MU.Common;
using MU.CoolDown;
using MU.Base.CoolDown;
using MU.Property;

namespace MU.Scence.Plot
{
    public class PlotNormalSkillUI : BaseMonoBehaviour
    {
        [SerializeField] private UISprite m_Icon;
        [SerializeField] private UILabel m_CoolDownTimeLab;      
       
        [SerializeField] private UISprite m_CoolDownMark;
        [SerializeField] private UIButton m_SkillBtn;
        [SerializeField] private Animator m_ani;
        [SerializeField] private UISprite m_backSprite;
        [SerializeField] private GameObject m_RageObj;
        [SerializeField] private UISprite m_RagePro;
        [SerializeField] private UISprite m_RageProEff1;
        [SerializeField] private UISprite m_RageProEff2;
        
        private int m_SkillID;
        /// <summary>
        /// Item bound by F_Refresh, taken from the player's skill model or created for the plot;
        /// ClearView sets it back to null.
        /// </summary>
        private CSkillItem m_SkillItem;
        /// <summary>
        /// Button kind; only EM_SkillBtnType.NormalSkill rebinds itself every frame in Update.
        /// </summary>
        private EM_SkillBtnType m_selfType;       
        /// <summary>
        /// Cooldown values copied from CoolDownMgr by F_CheckNeedCoolDown; HideCDNum zeroes the
        /// remaining time and percent but leaves m_MaxCD.
        /// </summary>
        private float m_MaxCD;
        private float m_CurLeftCD;
        private float m_CurCDPercent;
        
        /// <summary>
        /// Hold state set by the UIEventListener press callback; while true, Update accumulates
        /// m_PressTime and fires the skill each time it passes 0.2 s.
        /// </summary>
        private bool m_IsPress = false;
        private float m_PressTime = 0;
        /// <summary>
        /// Starts at 0.3 s; F_Refresh recomputes it from config for press-type skills and sets it
        /// back to 0.3 for other skills.
        /// </summary>
        private float m_MaxClickTime = 0.3f;
        /// <summary>
        /// Set to true when F_Refresh binds a skill of type 4; F_Refresh never sets it back to
        /// false for other types.
        /// </summary>
        private bool m_isPressSkill = false;
        public bool V_IsPressSkill
        {
            get { return m_isPressSkill;}
        }


        /// <summary>
        /// Must be set through F_SetGodSkillInfo before any click, because ClickSkillItem reads its
        /// V_Id for every bound item.
        /// </summary>
        private GodSkillInfo m_godSkillInfo;
        /// <summary>
        /// Effect instance loaded once by F_Refresh under m_backSprite; HideCDNum shows it when the
        /// skill is ready, Update hides it while the countdown runs.
        /// </summary>
        private GameObject m_godEff;
        
        private UIEventListener m_listener;
        /// <summary>
        /// Shortcut to the battle user model; F_isDragonGodSkill returns false while it is null.
        /// </summary>
        private User m_User
        {
            get { return BattleMgr.GetInstance().V_UserModel;}
        }
        
        private void ClearView()
        {
            m_Icon.atlas = null;
            m_SkillItem = null;
        }

        public CSkillItem V_SkillItem
        {
            get{ return m_SkillItem;}
        }

        /// <summary>
        /// 刷新显示技能图标
        /// </summary>
        /// <param name="SkillId"></param>
        public void F_Refresh(int SkillId, EM_SkillBtnType pBtnType)
        {
            m_SkillID = SkillId;
            m_selfType = pBtnType;
            // Look the item up in the player's skill model; if absent, the plot builds a level-1
            // item with no cooldown and a fresh id from PlotManager's counter, e.g. counter 7
            // gives id 8.
            m_SkillItem = SkillMgr.GetInstance().V_SkillModel.F_GetSkillItem(m_SkillID);
            if (m_SkillItem == null)
            {
                m_SkillItem = new CSkillItem();
                m_SkillItem.V_ID = ++PlotManager.GetInstance().V_SkillAutoId;
                m_SkillItem.V_ModelID = SkillId;
                m_SkillItem.V_Level = 1;
                m_SkillItem.V_CurCD = 0;
            }

            // Registered under the model id only once; a later refresh with the same id keeps the
            // item already stored, which ChangePowSkill reads in hidden-god mode.
            if (!PlotManager.GetInstance().V_CanUseSkillDic.ContainsKey(SkillId))
            {
                PlotManager.GetInstance().V_CanUseSkillDic.Add(SkillId, m_SkillItem);
            }
            
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, m_SkillItem.F_GetIconPath(), false);
            
            // Rage fill and the rage object only apply to dragon-god skills, see
            // F_isDragonGodSkill.
            UpdateRage();

            if (m_RageObj != null)
            {
                m_RageObj.SetActive(F_isDragonGodSkill());
            }
            
            // Reads the current cooldown so Update can show the countdown from the next frame on.
            F_CheckNeedCoolDown();
            
            // Type-4 skills count as press skills: q_skill_key is parsed, scaled by the user's
            // press factor and divided by 1000, e.g. key 600 with factor 1.5 gives 0.9; an
            // unparsable key yields 0.
            if (m_SkillItem.V_SkillModelCfg.q_skill_type == 4)  // 可长按的技能
            {
                m_isPressSkill = true;
                float.TryParse(m_SkillItem.V_SkillModelCfg.q_skill_key, out m_MaxClickTime);
                m_MaxClickTime = m_MaxClickTime * BattleMgr.GetInstance().V_UserModel.F_PressSkillTimeFactor() / 1000f;
            }
            else
            {
                m_MaxClickTime = 0.3f;
            }

            // The use-god effect is requested only while none exists and a back sprite is set; in
            // the callback it is parented to the back sprite at unit scale and origin and starts
            // hidden.
            if (m_godEff == null && m_backSprite != null)
            {
                string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.WordEffect, "public/tx_use_tianshen");
                AssetManager.GetInstance().F_GetAsset(path, (obj) =>
                {
                    m_godEff = obj as GameObject;
                    if (m_godEff != null)
                    {
                        m_godEff.transform.parent = m_backSprite.transform;
                        m_godEff.transform.localScale = Vector3.one;
                        m_godEff.transform.localPosition = Vector3.zero;
                        m_godEff.SetActive(false);
                    }
                }, true);
            }
        }

        /// <summary>
        /// True only for a bound item when the user's base job is EragonSystem and the skill config
        /// has q_cd_effect 2; false while the user model is null.
        /// </summary>
        private bool F_isDragonGodSkill()
        {
            if (m_SkillItem != null && m_User != null)
            {
                EM_JobSystemType type = UtilJob.F_GetBaseJob(m_User.V_Job);
                if (type == EM_JobSystemType.EragonSystem)
                {
                    if (m_SkillItem.V_SkillModelCfg.q_cd_effect == 2)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
            
        /// <summary>
        /// For dragon-god skills, fills m_RagePro and both effect sprites with one ratio derived
        /// from global config 1025, capped at 1; nothing changes when that config is missing.
        /// </summary>
        private void UpdateRage(params object[] args)
        {
            if (F_isDragonGodSkill())
            {
                long fp = m_User.F_GetProperty(EM_Property.FP);
                CGlobal mCGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1025);
                if (mCGlobal != null)
                {
                    fp = mCGlobal.q_int_value;
                    float lowProgress = fp * 1.0f / mCGlobal.q_int_value;
                    if (lowProgress >= 1)
                    {
                        lowProgress = 1;
                    }

                    if (m_RagePro != null)
                    {
                        m_RagePro.fillAmount = lowProgress;
                    }

                    // The two effect sprites are updated only when both are assigned.
                    if (m_RageProEff1 != null && m_RageProEff2 != null)
                    {
                        m_RageProEff1.fillAmount = lowProgress;
                        m_RageProEff2.fillAmount = lowProgress;
                    }
                }
            }
        }

        /// <summary>
        /// Rage state code read by HideCDNum: 1 when the ratio reaches 1, 2 below that, 0 when the
        /// skill is not a dragon-god skill or config 1025 is missing.
        /// </summary>
        private int F_GetRageProgress()
        {
            if (F_isDragonGodSkill())
            {
                long fp = m_User.F_GetProperty(EM_Property.FP);
                CGlobal mCGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1025);
                if (mCGlobal != null)
                {
                    fp = mCGlobal.q_int_value;
                    float progress = fp / ((float) mCGlobal.q_int_value);
                    if (progress >= 1)
                    {
                        return 1;
                    }
                    else
                    {
                        return 2;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Adds a UIEventListener when the field is unset and subscribes OnPressBtn, so press and
        /// release toggle m_IsPress.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            if (m_listener == null)
            {
                m_listener = gameObject.AddComponent<UIEventListener>();
            }

            m_listener.onPress += OnPressBtn;
        }
        
        /// <summary>
        /// Ends any running hold so Update stops repeating the skill.
        /// </summary>
        public void F_ClealAuto()
        {
            m_IsPress = false;
        }
        
        public void F_SetGodSkillInfo(GodSkillInfo pGodSkill)
        {
            m_godSkillInfo = pGodSkill;
        }

        /// <summary>
        /// Each frame: shows or hides the countdown, rebinds normal-skill buttons to a ready skill,
        /// and repeats the skill while the button is held.
        /// </summary>
        void Update()
        {
            // Cooldowns of 1 s or less never show a countdown; at 0.1 s or less left it is hidden
            // and m_CurLeftCD becomes 0, so it stays hidden until F_CheckNeedCoolDown reads a new
            // cooldown.
            if (m_MaxCD > 1)
            {
                if (m_CurLeftCD > 0.1f)
                {
                    ShowCDNum();
                    
                    if (m_godEff != null)
                    {
                        m_godEff.SetActive(false);
                    }

                   
                }
                else
                {
                    HideCDNum();
                }
            }
            else
            {
                HideCDNum();
            }
            if(m_selfType == EM_SkillBtnType.NormalSkill)
                ChangePowSkill();
            // Hold repeat: ClickSkillItem fires after every 0.2 s of accumulated frame time, e.g.
            // a 0.5 s hold fires it twice.
            if (m_IsPress)
            {
                m_PressTime += Time.deltaTime;
                if (m_PressTime > 0.2f)
                {
                    m_PressTime = 0;
                    ClickSkillItem();
                }
            }
        }
        /// <summary>
        /// 检查技能是否需要显示CD
        /// </summary>
        public void F_CheckNeedCoolDown()
        {
            // Copies needed and remaining cooldown from CoolDownMgr and derives the fill ratio,
            // e.g. 10 s needed and 3.2 s left give 0.32; with no cooldown info the countdown is
            // hidden. Needs a bound m_SkillItem.
            CBaseCDInfo info = CoolDownMgr.GetInstance().F_GetSkillCDInfo(m_SkillItem.V_SkillModelCfg);
            if (info != null)
            {
                m_MaxCD = info.V_NeedCoolDownTime;
                m_CurLeftCD = info.F_GetLastCDTime();
                m_CurCDPercent = m_CurLeftCD / m_MaxCD;
            }
            else
            {
                HideCDNum();
            }
        }

        /// <summary>
        /// 显示技能CD剩余时间
        /// </summary>
        private void ShowCDNum()
        {
            // The guard uses the values from the previous read, then refreshes them from
            // CoolDownMgr before drawing; the label rounds up, e.g. 3.2 s shows 4.
            if (Mathf.Ceil(m_CurLeftCD) <= Mathf.Ceil(m_MaxCD))
            {
                F_CheckNeedCoolDown();
                m_CoolDownMark.fillAmount = m_CurCDPercent;
                m_CoolDownMark.enabled = true;
                m_CoolDownTimeLab.enabled = true;
                m_CoolDownTimeLab.text = Mathf.CeilToInt(m_CurLeftCD).ToString();
            }
        }

        /// <summary>
        /// Zeroes remaining time and fill, hides mark and label, then decides whether the god
        /// effect shows.
        /// </summary>
        private void HideCDNum()
        {
            m_CurLeftCD = 0;
            m_CurCDPercent = 0;
            m_CoolDownMark.enabled = false;
            m_CoolDownTimeLab.enabled = false;

            if (m_godEff != null && m_SkillItem != null)
            {
                // The effect shows when rage is full or the skill has q_cd_effect 1, and only
                // while the back sprite reports itself visible.
                if (F_GetRageProgress() == 1 || m_SkillItem.V_SkillModelCfg.q_cd_effect == 1)
                {
                    if (m_backSprite.isVisible)
                    {
                        m_godEff.SetActive(true);
                    }
                    else
                    {
                        m_godEff.SetActive(false);
                    }
                }
                else
                {
                    m_godEff.SetActive(false);
                }
            }
        }
        
        /// <summary>
        /// Rebinds a normal-skill button to the first ready skill in the player's job list; runs
        /// every frame from Update.
        /// </summary>
        private void ChangePowSkill()
        {
            long job = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.JOB);
            // Skill ids come from the skill config for the player's JOB property; a null list is
            // only logged.
            List<int> skillIDList = DBMgr.GetInstance().V_SkillConfigDB.F_GetUseSkillById(job);
            if(skillIDList != null)
            {               
                CSkillItem temp = null;
                CBaseCDInfo info = null;
                for (int i = 0; i < skillIDList.Count; i++)
                {
                    // In hidden-god mode candidates come from the plot's usable-skill dictionary,
                    // otherwise from the player's skill model by model id; an id missing from the
                    // dictionary leaves temp holding the previous candidate.
                    if (PlotObjMgr.GetInstance().V_CreateHideGod)
                    {
                        if (PlotManager.GetInstance().V_CanUseSkillDic.ContainsKey(skillIDList[i]))
                        {
                            temp = PlotManager.GetInstance().V_CanUseSkillDic[skillIDList[i]];
                        }
                    }
                    else
                    {
                        temp = SkillMgr.GetInstance().V_SkillModel.F_GetSkillItemByModelId(skillIDList[i]);
                    }
                    // A candidate is ready with no cooldown info or under 0.01 s left; the first
                    // ready one is bound through F_Refresh and ends the scan.
                    if(temp != null)
                    {
                        info = CoolDownMgr.GetInstance().F_GetSkillCDInfo(temp.V_SkillModelCfg);
                        if(info != null)
                        {
                            if (info.F_GetLastCDTime() < 0.01f)
                            {
                                F_Refresh(temp.V_ModelID, m_selfType);
                                break;
                            }
                        }
                        else
                        {
                            F_Refresh(temp.V_ModelID, m_selfType);
                            break;
                        }
                    }
                    
                }
                
                // In auto-fight, temp is queued as the next skill while F_IsNotChangeAva returns
                // true; when nothing was ready, temp is the last candidate found, still on
                // cooldown.
                if (PlotManager.GetInstance().V_AutoFightState)
                {
                    if (temp != null)
                    {
                        if (PlotObjMgr.GetInstance().V_PlotView.F_IsNotChangeAva())
                        {
                            PlotObjMgr.GetInstance().V_PlotView.V_WantNextUseSkill = temp.V_SkillModelCfg;
                        }
                    }
                }
            }
            else
            {
                Debuger.LogError("当前职业没有获得挂机信息，职业id为" + job);
            }
        }
        
        /// <summary>
        /// Fires the bound skill; called by OnClick and by the hold repeat in Update.
        /// </summary>
        private void ClickSkillItem()
        {
            // Clicks are ignored while the get-god guide runs.
            if (PlotManager.GetInstance().V_GuidingGetGod)
            {
                return;
            }
            
            // A pending weak guide, which PlotRingGuide also stores here, is destroyed and the AI
            // resumes.
            if (PlotObjMgr.GetInstance().V_WeakSkillGuide)
            {
                GameObject.Destroy(PlotObjMgr.GetInstance().V_WeakSkillGuide);
                PlotObjMgr.GetInstance().V_StopAi = false;
            }
            
            if (m_ani != null)
            {
                m_ani.enabled = true;
                ActiveAnimation.Play(m_ani, "skillbuttoneffect_2", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DoNotDisable);
            }

            // Re-reads cooldown so the countdown starts right after the click.
            F_CheckNeedCoolDown();
            if (m_SkillItem != null)
            {
                // The god branch runs only while F_IsNotChangeAva returns true and reads
                // m_godSkillInfo, so that must be set.
                if (m_SkillItem.V_SkillModelCfg.q_skillID == m_godSkillInfo.V_Id && PlotObjMgr.GetInstance().V_PlotView.F_IsNotChangeAva())
                {
                    // In hidden-god mode auto-fight is switched off and V_StopAiLevel2 is held
                    // until the weak guide prefab is loaded and parented under the guide root;
                    // otherwise auto-fight is switched on.
                    if (PlotObjMgr.GetInstance().V_CreateHideGod)
                    {
                        PlotManager.GetInstance().V_AutoFightState = false;
                        PlotObjMgr.GetInstance().V_StopAiLevel2 = true;
                        
                        string weakSkillPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI,"guide/GuideWeak_NormalSkill");
                        AssetManager.GetInstance().F_GetAsset(weakSkillPath, (weakGuideAsset) =>
                        {
                            if (weakGuideAsset != null)
                            {
                                GameObject tempG1 = weakGuideAsset as GameObject;
                                tempG1.transform.parent = Core.Panel.UIManager.GetInstance().V_GuideRootTrans;
                                tempG1.transform.localScale = Vector3.one;
                                tempG1.transform.localPosition = Vector3.zero;
                                PlotObjMgr.GetInstance().V_WeakSkillGuide = tempG1;
                                PlotObjMgr.GetInstance().V_StopAiLevel2 = false;
                            }
                            else
                            {
                                Debuger.LogWarning("没有找引导路径：" + weakSkillPath);
                            }
                        },true);
                    }
                    else
                    {
                        PlotManager.GetInstance().V_AutoFightState = true;    
                    }
                    

                    PlotPlayer player = PlotManager.GetInstance().F_GetPlayer();
                    PlotObjMgr.GetInstance().V_PlotView.V_AutoUseSkill = false;
                    PlotManager.GetInstance().V_BeginToChange = true;
                    // The view casts the god skill on itself, then stops, stands and drops any
                    // queued skill before the ground attack with the god skill id at the user's
                    // grid cell, coordinates truncated to int.
                    PlotSkillMgr.GetInstance().F_UserUseSkill(m_SkillItem.V_SkillModelCfg, PlotObjMgr.GetInstance().V_PlotView, PlotObjMgr.GetInstance().V_PlotView, true);
                    
                    PlotObjMgr.GetInstance().V_PlotView.F_Stop();
                    PlotObjMgr.GetInstance().V_PlotView.F_ChangeToStand();
                    
                    PlotObjMgr.GetInstance().V_PlotView.V_WantNextUseSkill = null;
                    
                    Vector2 pos = BattleMgr.GetInstance().V_UserModel.V_GridPosition;
                    SkillMgr.GetInstance().V_SkillLogic.F_AttackGround(0, m_godSkillInfo.V_Id, (int)pos.x, (int)pos.y, 0);


                    long attack = player.F_GetProperty(EM_Property.ATTACK);
                    long maxHp = player.F_GetProperty(EM_Property.MAXHP);
                    long hp = player.F_GetProperty(EM_Property.HP);
                    
                    long physicLower = player.F_GetProperty(EM_Property.PHYSIC_ATTACKLOWER);
                    long physicUpper = player.F_GetProperty(EM_Property.PHYSIC_ATTACKUPPER);

                    long magicLower = player.F_GetProperty(EM_Property.MAGIC_ATTACKLOWER);
                    long magicUpper = player.F_GetProperty(EM_Property.MAGIC_ATTACKUPPER);
                    
                    // V_Attack is added to ATTACK and to both physical and magic ranges, V_Hp to
                    // HP and MAXHP, e.g. attack 100 and HP 800 of 1000 with bonuses 50 and 200
                    // become 150 and 1000 of 1200.
                    attack = attack + m_godSkillInfo.V_Attack;
                    
                    physicLower += m_godSkillInfo.V_Attack;
                    physicUpper += m_godSkillInfo.V_Attack;

                    magicLower += m_godSkillInfo.V_Attack;
                    magicUpper += m_godSkillInfo.V_Attack;
                    
                    maxHp = maxHp + m_godSkillInfo.V_Hp;
                    hp = hp + m_godSkillInfo.V_Hp;

                    // Each property is written and notified separately; HP is written before
                    // MAXHP, so HP listeners first see the raised value against the old maximum.
                    player.F_SetPropertyAndNotify(EM_Property.PHYSIC_ATTACKLOWER, physicLower);
                    player.F_SetPropertyAndNotify(EM_Property.PHYSIC_ATTACKUPPER, physicUpper);

                    player.F_SetPropertyAndNotify(EM_Property.MAGIC_ATTACKLOWER, magicLower);
                    player.F_SetPropertyAndNotify(EM_Property.MAGIC_ATTACKUPPER, magicUpper);
                    
                    player.F_SetPropertyAndNotify(EM_Property.ATTACK, attack);
                    
                    player.F_SetPropertyAndNotify(EM_Property.HP, hp);
                    player.F_SetPropertyAndNotify(EM_Property.MAXHP, maxHp);
                    
                    // The view is moved to the Plot layer only in the callback of the avatar swap
                    // to V_Path.
                    PlotObjMgr.GetInstance().V_PlotView.F_ChangeAvater(m_godSkillInfo.V_Path, () =>
                    {
                        PlotManager.GetInstance().F_PlotChangeLayer(PlotObjMgr.GetInstance().V_PlotView.gameObject, "Plot");
                    });
                }
                else
                {
                    // Other skills: while the view auto-uses skills the click only queues this
                    // one; while it runs to use a skill it also turns auto-use on.
                    if (PlotObjMgr.GetInstance().V_PlotView.V_AutoUseSkill)
                    {
                        PlotObjMgr.GetInstance().V_PlotView.V_WantNextUseSkill = m_SkillItem.V_SkillModelCfg;
                    }
                    else if (PlotObjMgr.GetInstance().V_PlotView.V_RunToUseSkill)
                    {
                        PlotObjMgr.GetInstance().V_PlotView.V_AutoUseSkill = true;
                        PlotObjMgr.GetInstance().V_PlotView.V_WantNextUseSkill = m_SkillItem.V_SkillModelCfg;
                    }
                    else
                    {
                        // Otherwise choose a target: the current one if alive, else the nearest
                        // live monster whose uid is in V_DeadMonsterId and in the plot monster
                        // view table, closer than global config 423.
                        EntityFightView selectEntityView = null;
                        if (PlotObjMgr.GetInstance().V_PlotView.V_Target != null
                            && !PlotObjMgr.GetInstance().V_PlotView.V_Target.F_IsDead())
                        {
                            selectEntityView = PlotObjMgr.GetInstance().V_PlotView.V_Target;
                        }
                        else
                        {
                            float distance = float.MaxValue;
                            for (int i = 0; i < PlotObjMgr.GetInstance().V_DeadMonsterId.Count; i++)
                            {
                                long uid = PlotObjMgr.GetInstance().V_DeadMonsterId[i];
                                if (BattleMgr.GetInstance().V_AllViewMgr.V_PlotMonsterListView.V_DicMonsterView
                                    .ContainsKey(uid))
                                {
                                    EntityFightView view = BattleMgr.GetInstance().V_AllViewMgr.V_PlotMonsterListView
                                        .V_DicMonsterView[uid];
                                    if (view != null && !view.F_IsDead())
                                    {
                                        float temp = view.V_EntityPos.F_WorldDistance(PlotObjMgr.GetInstance().V_PlotView.V_EntityPos);
                                        // Both comparisons are strict: a monster exactly at the
                                        // limit is skipped, and a tie in distance keeps the
                                        // earlier entry.
                                        if (distance > temp && temp < DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(423).q_int_value)
                                        {
                                            distance = temp;
                                            selectEntityView = view;
                                        }
                                    }
                                }
                            }
                        }

                        // With a target, the skill is queued, auto-use enabled, the target
                        // selected and approached, its head shown in PlotMainUI, and the skill
                        // cast on it.
                        if (selectEntityView != null)
                        {
                            PlotObjMgr.GetInstance().V_PlotView.V_WantNextUseSkill = m_SkillItem.V_SkillModelCfg;
                            PlotObjMgr.GetInstance().V_PlotView.V_AutoUseSkill = true;
                            PlotObjMgr.GetInstance().V_PlotView.F_EntitySelected(selectEntityView, true);
                            PlotObjMgr.GetInstance().V_PlotView.F_ChangeToMove();
                            PlotObjMgr.GetInstance().V_PlotView.V_Target = selectEntityView;
                            
                            PlotMainUI view = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.PlotMainUI) as PlotMainUI;
                            view.F_InitMonsterHead((selectEntityView as PlotMonsterView).F_GetPlotMonsterModel());

                            PlotSkillMgr.GetInstance().F_UserUseSkill(m_SkillItem.V_SkillModelCfg, PlotObjMgr.GetInstance().V_PlotView, selectEntityView, true);
                        }
                        else
                        {
                            // Without any target the skill is still cast, with a null target.
                            PlotSkillMgr.GetInstance().F_UserUseSkill(m_SkillItem.V_SkillModelCfg, PlotObjMgr.GetInstance().V_PlotView, null, true);
                        }
                    }
                }

            }
          
        }

        /// <summary>
        /// Click entry point; holding longer than 0.2 s also fires through Update.
        /// </summary>
        private void OnClick()
        {
            ClickSkillItem();
        }

        /// <summary>
        /// Press and release both reset the hold timer, so the first repeat comes 0.2 s after
        /// press-down.
        /// </summary>
        private void OnPressBtn(GameObject o, bool state)
        {
            m_IsPress = state;
            m_PressTime = 0;
        }

 
    }
}
