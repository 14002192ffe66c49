/*
 * Skill browser with two tabs, selected by m_Type: 1 shows the ZS list and 2 shows the common
 * list. Start picks the first tab from the player's base job. Each tab's list is loaded from
 * V_EragonSkillDB on its first visit, sorted by q_pos and laid out six per page, with unlocked
 * skills first and locked ones after. Later visits only reselect the skill remembered for that
 * tab. The page holding the selected skill is opened 0.1 s later through SetPage.
 * F_InitSkillDetailInfo fills the detail labels and records the chosen skill as that tab's
 * selection.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Core.Panel;
using MU.Property;
using MU.Manager;
using MU.Data.Config;
using MU.Bag;
using MU.Entity;
using MU.Scence.Battle;
using MU.Define;
using MU.Common;
using MU.Tool;




namespace MU.UI.Skillbook
{
    public class WinEragonSkill : BaseWindow
    {
        [SerializeField]
        PanelEragonSkillBase m_CommonskillPanel;
        [SerializeField]
        PanelEragonSkillBase m_ZSskillPanel;
        [SerializeField]
        UISprite m_icon;
        [SerializeField]
        UILabel m_SkillName;
        [SerializeField]
        UILabel m_UnlockLab;
        [SerializeField]
        UILabel m_JobLab;
        [SerializeField]
        UILabel m_TypeLab;
        [SerializeField]
        UILabel m_MpLab;
        [SerializeField]
        UILabel m_CDLab;
        [SerializeField]
        UILabel m_DescLab;
        [SerializeField]
        GameObject m_CommonObj;
        [SerializeField]
        GameObject m_ZSObj;
        private const int m_pageCapacity = 6;//每页能装多少个物品
        /// <summary>
        /// Page that SetPage should open; -1 means no jump is pending. SetPage resets it to -1
        /// after each jump.
        /// </summary>
        private int m_SpIndex = -1;
        private int m_Type = 1; //1载识 2 普通
        /// <summary>
        /// Selected skill for the ZS tab. It persists across tab switches, so returning to the tab
        /// reselects it.
        /// </summary>
        private int m_CurSkillId;
        /// <summary>
        /// Selected skill for the common tab, kept the same way as m_CurSkillId.
        /// </summary>
        private int m_CurCommonSkillId;
        List<CDragonSkill> m_CommonList = new List<CDragonSkill>();
        List<CDragonSkill> mZSList = new List<CDragonSkill>();
        public override bool F_CheckCanOpen()
        {
            return true;
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinEragonSkill;
        }
        protected override void Awake()
        {
            base.Awake();
        }
        protected override void Start()
        {
            // Only the EragonSystem base job opens on the ZS tab; every other job, including
            // unlisted ones, opens on the common tab.
            EM_JobSystemType jobSystemType = UtilJob.F_GetBaseJob(BattleMgr.GetInstance().V_UserModel.V_Job);
            switch (jobSystemType)
            {
                case EM_JobSystemType.EragonSystem:
                    OnClickZS();
                    break;
                case EM_JobSystemType.WarriorSystem:
                case EM_JobSystemType.WizardSystem:
                default:
                    OnClickCommon();
                    break;
            }
            base.Start();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }
        
        /// <summary>
        /// 初始化普通技能
        /// </summary>
        private void InitCommonSkillList()
        {
            // The list is built only while empty. If the config returns no skills, the method
            // returns early, the list stays empty, and the build runs again on the next switch to
            // this tab.
            if (m_CommonList.Count == 0)
            {
                DBMgr.GetInstance().V_EragonSkillDB.F_GetSkillList(m_CommonList, 0);
                List<int> commonUnLockSkillList = EragonMgr.GetInstance().V_Model.V_AllUnlockCommonSkill;

                m_CommonList.Sort(delegate(CDragonSkill a, CDragonSkill b)
                {
                    // A null entry compares equal to everything, so it keeps no defined position.
                    if (a != null && b != null)
                    {
                        return a.q_pos.CompareTo(b.q_pos);
                    }
                    return 0;
                }
                );
                m_CommonskillPanel.F_SetWin(this);
                int count = m_CommonList.Count;
                if (count < 1)
                {
                    return;
                }
                // Ceiling division: 13 skills give 13 % 6 = 1, so 13 / 6 + 1 = 3 pages.
                int pageCount = count % m_pageCapacity == 0 ? (count / m_pageCapacity) : (count / m_pageCapacity + 1);
                for (int i = 0; i < pageCount; i++)
                {
                    m_CommonskillPanel.F_CreatePageItem(i);
                }
                m_CurCommonSkillId = EragonMgr.GetInstance().V_Model.GetCommonMaxPosSkillId();
                // Zero means the model reports no selection, so the lowest-q_pos skill is used.
                if (m_CurCommonSkillId == 0)
                {
                    m_CurCommonSkillId = m_CommonList[0].q_id;
                }
                // Unlocked skills are created first and paged by their index in the unlock list.
                // Locked skills then continue the paging after the last unlocked skill, in sorted
                // order.
                for (int i = 0; i < commonUnLockSkillList.Count; i++)
                {
                    int page = i / m_pageCapacity;
                    CDragonSkill info = DBMgr.GetInstance().V_EragonSkillDB.F_GetDragonSkill(commonUnLockSkillList[i]);
                    m_CommonskillPanel.F_CreateSkillItem(info, page);

                    if (m_CurCommonSkillId == commonUnLockSkillList[i])
                    {
                        m_SpIndex = page;
                    }
                }

                // Locked skills continue numbering from the unlocked count. With 4 unlocked
                // skills, the first two locked ones fill slots 4 and 5 of page 0, and the next
                // ones start page 1.
                int lockedIndex = commonUnLockSkillList.Count;
                for (int i = 0; i < m_CommonList.Count; i++)
                {
                    if (commonUnLockSkillList.Contains(m_CommonList[i].q_id))
                    {
                        continue;
                    }
                    int page = lockedIndex++ / m_pageCapacity;
                    m_CommonskillPanel.F_CreateSkillItem(m_CommonList[i], page);
                    // A page found among the unlocked skills takes precedence, and the locked loop
                    // only fills m_SpIndex if it is still unset.
                    if (m_SpIndex == -1 && m_CurCommonSkillId == m_CommonList[i].q_id)
                    {
                        m_SpIndex = page;
                    }
                }
                m_CommonskillPanel.F_RepositionPageGrid();
            }

            // This runs on every call, including when the list already exists, so switching back
            // to the tab restores the remembered selection.
            CDragonSkill cur = DBMgr.GetInstance().V_EragonSkillDB.F_GetDragonSkill(m_CurCommonSkillId);
            m_CommonskillPanel.F_SetSelectItem(cur);
            if (m_SpIndex != -1)
            {
                // SetPage is invoked by name, so renaming it breaks the jump. After a jump
                // m_SpIndex is -1, so later visits to an already built tab do not jump.
                Invoke("SetPage", 0.1f);
            }
        }

        private void InitZSSkillList()
        {
            if (mZSList.Count == 0)
            {
                // Same construction as InitCommonSkillList, but it fetches list type 1 and uses
                // the ZS unlock list and m_CurSkillId.
                DBMgr.GetInstance().V_EragonSkillDB.F_GetSkillList(mZSList, 1);
                List<int> zsUnLockSkillList = EragonMgr.GetInstance().V_Model.V_AllUnlockZSSkill;

                mZSList.Sort(delegate(CDragonSkill a, CDragonSkill b)
                    {
                        if (a != null && b != null)
                        {
                            return a.q_pos.CompareTo(b.q_pos);
                        }
                        return 0;
                    }
                );
                m_ZSskillPanel.F_SetWin(this);
                int count = mZSList.Count;
                if (count < 1)
                {
                    return;
                }
                int pageCount = count % m_pageCapacity == 0 ? (count / m_pageCapacity) : (count / m_pageCapacity + 1);
                for (int i = 0; i < pageCount; i++)
                {
                    m_ZSskillPanel.F_CreatePageItem(i);
                }
                m_CurSkillId = EragonMgr.GetInstance().V_Model.GetZSMaxPosSkillId();
                if (m_CurSkillId == 0)
                {
                    m_CurSkillId = mZSList[0].q_id;
                }
                for (int i = 0; i < zsUnLockSkillList.Count; i++)
                {
                    int page = i / m_pageCapacity;
                    CDragonSkill info = DBMgr.GetInstance().V_EragonSkillDB.F_GetDragonSkill(zsUnLockSkillList[i]);
                    m_ZSskillPanel.F_CreateSkillItem(info, page);

                    if (m_CurSkillId == zsUnLockSkillList[i])
                    {
                        m_SpIndex = page;
                    }
                }

                int lockedIndex = zsUnLockSkillList.Count;
                for (int i = 0; i < mZSList.Count; i++)
                {
                    if (zsUnLockSkillList.Contains(mZSList[i].q_id))
                    {
                        continue;
                    }
                    int page = lockedIndex++ / m_pageCapacity;
                    m_ZSskillPanel.F_CreateSkillItem(mZSList[i], page);
                    if (m_SpIndex == -1 && m_CurSkillId == mZSList[i].q_id)
                    {
                        m_SpIndex = page;
                    }
                }
                m_ZSskillPanel.F_RepositionPageGrid();
            }

            CDragonSkill cur = DBMgr.GetInstance().V_EragonSkillDB.F_GetDragonSkill(m_CurSkillId);
            m_ZSskillPanel.F_SetSelectItem(cur);
            if (m_SpIndex != -1)
            {
                Invoke("SetPage", 0.1f);
            }
        }

        void SetPage()
        {
            // m_Type is read when SetPage runs rather than when it was scheduled, so the jump
            // applies to whichever tab is active after the delay.
            if (m_Type == 1)
            {
                m_ZSskillPanel.F_GoSpecificPage(m_SpIndex);
            }
            else
            {
                m_CommonskillPanel.F_GoSpecificPage(m_SpIndex);
            }
            // Also cancels any other pending SetPage call, so a burst of quick tab switches
            // produces at most one jump.
            CancelInvoke("SetPage");
            m_SpIndex = -1;
        }

        public void OnClickCommon()
        {
            m_Type = 2;
            // The indicator object for the other tab is shown and this tab's own one is hidden,
            // the reverse of OnClickZS.
            m_ZSObj.SetActive(true);
            m_CommonObj.SetActive(false);
            m_CommonskillPanel.gameObject.SetActive(true);
            m_ZSskillPanel.gameObject.SetActive(false);
            InitCommonSkillList();
        }

        public void OnClickZS()
        {
            m_Type = 1;
            m_ZSObj.SetActive(false);
            m_CommonObj.SetActive(true);
            m_CommonskillPanel.gameObject.SetActive(false);
            m_ZSskillPanel.gameObject.SetActive(true);
            InitZSSkillList();
        }

        public void F_InitSkillDetailInfo(CDragonSkill pInfo)
        {
            if (m_Type == 1)
            {
                // Stores the choice for the active tab only, which is what InitZSSkillList and
                // InitCommonSkillList later reselect.
                m_CurSkillId = pInfo.q_id;     
            }
            else
            {
                m_CurCommonSkillId = pInfo.q_id; 
            }
            m_SkillName.text = pInfo.q_name;
            m_UnlockLab.text = pInfo.q_tips;
            m_TypeLab.text = pInfo.q_use_type_client == 1 ? Localization.Get("design_eragon_desc33") : Localization.Get("design_eragon_desc34");
            m_MpLab.text = pInfo.q_mp_client.ToString();
            // q_cd is in milliseconds and uses integer division, so 2500 displays as 2 seconds.
            m_CDLab.text = string.Format(Localization.Get("dungeon_time_string_sec"), pInfo.q_cd / 1000);
            // Any non-zero q_role_type_client shows the same design_job_400 text.
            m_JobLab.text = pInfo.q_role_type_client == 0 ? Localization.Get("design_genius_desc3") : Localization.Get("design_job_400");
            m_DescLab.text = pInfo.q_desc;
            string iconName = pInfo.q_icon;
            // An empty icon name leaves the previous icon in place.
            if (!string.IsNullOrEmpty(iconName))
            {
                SetIcon(PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, iconName), iconName);
            }
        }

        private void SetIcon(string iconPath, string iconName)
        {
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_icon, iconPath, false, iconName, null);
        }
    }
}
