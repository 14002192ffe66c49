/*
 * Renders one cell of the horse skill grid and reports whether it needs a red dot. F_Refresh binds
 * a CBaseHorseSkill, then sets the requirement labels, lock marks, icon tint, a one-time unlock
 * effect and the dot. These depend on lock state, skill level, bag item count and horse level.
 * When the cell is clicked, the parent panel set through F_SetParent receives the bound data.
 * F_SetLockEffPlay must be called before F_Refresh for the effect to appear.
 */
using MU.Base.DB;
using MU.Bag;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Skill;
using MU.Tool;
using UnityEngine;

namespace MU.UI.HorseSkill
{
    public class HorseSkillItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private GameObject m_SelectObj;
        [SerializeField]
        private UISprite m_Icon;
        [SerializeField]
        private GameObject m_UnLockMark;
        [SerializeField]
        private GameObject m_LockMark;
        [SerializeField]
        private UILabel m_LockLabel;
        [SerializeField]
        private UILabel m_LockLabe2;
        [SerializeField]
        private UILabel m_unLockLabel;
        [SerializeField]
        private UILabel m_unLockLabel2;
        [SerializeField]
        private GameObject m_LockAniObj;
        [SerializeField]
        private GameObject m_DotObj;
         
        [HideInInspector]
        public int V_ItemID;

        private bool m_IsSelect = false;  //是否已选择
        private PanelHorseSkillBase m_Parent;                               
        private bool m_HasLearn;                            //已学习
        private EM_SKillPage m_SkillType = EM_SKillPage.ActiveSkill;//技能类型
        private CHorseSkill m_Cfg;                          //配置文件
        private bool m_IsNew;                               //技能状态

        private bool m_IsHave;                              //已解锁
        private int m_ModelId;                              //组ID
        private Transform m_PageTrans;
        public int V_PageIdx;                               //页数

        private CBaseHorseSkill m_Data;  
        /// <summary>
        /// Set through F_SetLockEffPlay and read only when a skill is flagged new.
        /// </summary>
        private bool m_IsShowLockEff;




        private void RefreshDeblockMark()
        {

        }

        /// <summary>
        /// Returns true only when the dot is switched on, so a caller can tell whether any cell has
        /// something to learn or upgrade. A null skill returns false and changes nothing.
        /// </summary>
        public bool F_Refresh(CBaseHorseSkill cfg)
        {
            bool ret = false;
            if (cfg == null)
            {
                return false;
            }
            m_Data = cfg;
            m_Cfg = cfg.cfg;
            m_ModelId = cfg.V_GroupId;
            SetName(cfg.cfg.q_name);

            // The mount tier and level needed by this skill; this may be null, and every use of
            // needCfg below checks for that.
            CHorse needCfg = DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(cfg.V_NeedLayer, cfg.V_NeedLevel, 0, false);

            // For a locked skill, the lock label shows the required horse name, and the second
            // label shows the tier followed by the ZuoQiSkillTip_14 text.
            if (cfg.V_IsLock)
            {
                            
              m_unLockLabel.gameObject.SetActive(false);
                if (needCfg != null)
                {
                    m_LockLabel.text = needCfg.q_name;
                    m_LockLabe2.text = F_SetHorseLayer(needCfg.q_level) + Localization.Get("ZuoQiSkillTip_14");
                }
            }
            else
            {
                   
                m_LockLabel.gameObject.SetActive(false);      
                m_unLockLabel.gameObject.SetActive(true);
                // At max level the required horse is shown without extra text. Below max level, a
                // learned skill shows its requirement and appends the ZuoQiSkillTip_12 text when
                // V_NextSkillNeedLevel exceeds the horse level on V_NeedLayer. An unlearned skill
                // shows the requirement without the extra text.
                if (cfg.V_Lv == cfg.V_MaxLv && needCfg != null)
                {
                                                 
                    m_unLockLabel.text = needCfg.q_name;
                    m_unLockLabel2.text = F_SetHorseLayer(needCfg.q_level);
                }
                else
                {
                                
                    // Fetched with the same arguments as needCfg, so it can also be null, and it
                    // is checked before use.
                    CHorse curNeedCfg = DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(cfg.V_NeedLayer, cfg.V_NeedLevel, 0, false);
                    string tip = Localization.Get("ZuoQiSkillTip_12");
                    if (cfg.V_IsLearn && curNeedCfg != null)
                    {
                                 
                        m_unLockLabel.text = curNeedCfg.q_name;
                        // With V_NextSkillNeedLevel 5 and a horse level of 4 on that layer, the
                        // tip is appended; at horse level 5 it is not.
                        if (cfg.V_NextSkillNeedLevel <= BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo().F_GetHorseLevel(cfg.V_NeedLayer))
                        {
                                     
                            m_unLockLabel2.text = F_SetHorseLayer(curNeedCfg.q_level);
                        }
                        else
                        {
                                        
                            m_unLockLabel2.text = F_SetHorseLayer(curNeedCfg.q_level) + tip;
                        }
                    }
                    else if (needCfg != null)
                    {
                               
                        m_unLockLabel.text = needCfg.q_name;
                        m_unLockLabel2.text = F_SetHorseLayer(needCfg.q_level);
                    }
                }
            }

            m_LockMark.SetActive(cfg.V_IsLock);
            m_UnLockMark.SetActive(!cfg.V_IsLock);

            string iconName = cfg.cfg.q_icon_id;
            if (!string.IsNullOrEmpty(iconName))
            {
                SetIcon(PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, iconName), iconName);
            }

            // Learned or locked icons stay white; only an unlocked but unlearned skill is tinted
            // black, matching F_SetHasLearn.
            Color color = cfg.V_IsLearn ? new Color(1f, 1f, 1f, 1f) : new Color(0f, 0f, 0f, 1f);
            if (cfg.V_IsLock)
            {
                color = new Color(1f, 1f, 1f, 1f);
            }

            m_Icon.color = color;

            //新技能状态
            HorseSkillModel model = SkillMgr.GetInstance().V_SkillModel;
            // The new flag is cleared right after it is seen, so the lock effect plays at most
            // once per skill group even if F_Refresh runs again.
            if (model.F_IsSkillNew(cfg.V_GroupId))
            {
                if (this.m_IsShowLockEff)
                {
                    // The effect copy is parented to this cell at its origin with unit scale and
                    // is not destroyed here.
                    GameObject effectObj = GameObject.Instantiate(m_LockAniObj);

                    effectObj.transform.parent = transform;
                    effectObj.transform.localPosition = Vector3.zero;
                    effectObj.transform.localScale = Vector3.one;
                }

                model.F_RemoveNewHorseSkill(cfg.V_GroupId);
            }

            // No dot is shown for locked or maxed skills.
            if (cfg.V_IsLock)
            {
                F_SetDotStatu(false);
            }
            else
            {
                if (cfg.V_Lv == cfg.V_MaxLv)
                {
                               
                    F_SetDotStatu(false);
                }
                else
                {
                    // Id_NeedNum(物品ID_需要数量)
                    // 升级或者学习需要的道具
                    string item = cfg.V_IsLearn ? cfg.nextCfg.q_item : cfg.cfg.q_item;

                    // The cost string must hold at least two '_'-separated integers; otherwise
                    // int.Parse throws FormatException or strs[1] throws IndexOutOfRangeException.
                    // For example, "1001_5" with 7 of item 1001 in the bag counts as enough.
                    string[] strs = item.Split('_');
                    int id = int.Parse(strs[0]);
                    int curNum = BagMgr.GetInstance().V_BagModel.F_GetItemCount(id);

                    int NeedNum = int.Parse(strs[1]);
                    if (curNum >= NeedNum)
                    {
                                
                        // For a learned skill, enough items is not sufficient: the horse level on
                        // V_NeedLayer must also reach V_NextSkillNeedLevel. Learning needs only
                        // the items.
                        if (cfg.V_IsLearn)
                        {
                                  
                            //下个技能要达到较高的马匹等级
                            if (cfg.V_NextSkillNeedLevel <= BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo().F_GetHorseLevel(cfg.V_NeedLayer))
                            {
                                F_SetDotStatu(true);
                                ret = true;
                            }
                            else
                            {
                                F_SetDotStatu(false);
                            }
                        }
                        else
                        {
                            F_SetDotStatu(true);
                            ret = true;
                        }


                    }
                    else
                    {
                        F_SetDotStatu(false);
                    }


                }
            }
            return ret;
        }


        /// <summary>设置马的层数</summary>
        string F_SetHorseLayer(int layer)
        {
            // Joins the localized tier prefix with the number formatted by F_Num2CNString; callers
            // pass a q_level value.
            string temp1 = Localization.Get("design_horse_extra_desc1");
            return Localization.Get("horse_PanelHorse_desc6") + MU.Common.Util.F_Num2CNString(layer);
        }

        //设置锁动画
        public void F_SetLockEffPlay(bool v)
        {
            m_IsShowLockEff = v;
        }

        /// <summary>
        /// 设置红色提示点
        /// </summary>
        /// <param name="v"></param>
        public void F_SetDotStatu(bool v)
        {
            m_DotObj.SetActive(v);
        }

        public void SetSelect(bool pSelect)
        {
            // Skips the SetActive call when the selection is unchanged.
            if (this.m_IsSelect == pSelect)
            {
                return;
            }

            this.m_IsSelect = pSelect;
            m_SelectObj.SetActive(pSelect);
        }

        public void F_SetHasLearn(bool hasLearn)
        {
            // Uses the same white/black tint as F_Refresh and records the flag for V_HasLearn.
            if (hasLearn)
            {
                m_Icon.color = Color.white;
            }
            else
            {
                m_Icon.color = Color.black;

                RefreshDeblockMark();
            }
            this.m_HasLearn = hasLearn;
        }

        public bool V_HasLearn
        {
            get { return m_HasLearn; }
        }

        public CBaseHorseSkill V_BindData
        {
            get { return m_Data; }
            set { m_Data = value; }
        }

        public CHorseSkill V_Cfg
        {
            get { return m_Cfg; }
        }

        public void F_SetParent(PanelHorseSkillBase pParent)
        {
            this.m_Parent = pParent;
        }

        public int V_ModelId
        {
            get { return m_ModelId; }
        }

        public EM_SKillPage F_GetSkillType()
        {

            return m_SkillType;
        }

        private void SetName(string pName)
        {
            m_NameLabel.text = pName;
        }

        private void SetIcon(string iconPath, string iconName)
        {
          
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, iconPath, false, iconName);
        }

        private void OnClick()
        {
            // m_Parent must have been set through F_SetParent. V_BindData is whatever F_Refresh or
            // the setter last stored.
            this.m_Parent.F_SetSelectItem(this.V_BindData);
        }
    }
}
