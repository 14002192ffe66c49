/*
 * Builds the shortcut-bar grid items and fills them from the skill model's shortcut assignments,
 * marking ring-locked default skills. It also keeps the grid selection in step with an
 * active-skill panel. Selection works two ways. If a skill is chosen first through
 * F_SetSelectSkillId, a later grid click sends an assign request through the skill logic. If no
 * skill is chosen, a grid click only passes that grid's skill to the active panel for display.
 * Grids redraw only when F_AddShortCutSkill or F_RemoveShortCutSkill is called.
 */
using Core.Panel;
using MU.Define;
using MU.Property;
using MU.Ring;
using MU.Scence.Battle.Model;
using System.Collections.Generic;
using UnityEngine;
using MU.Skill;

namespace MU.UI.Skillbook
{
    public class PanelSkillChange : BaseTabPanel
    {
        /// <summary>
        /// One anchor per grid: index i becomes grid id m_StartGridIdx + i, so six anchors give ids
        /// 2 to 7.
        /// </summary>
        [SerializeField]
        Transform[] m_PosArray = null;

        [SerializeField]
        GameObject   m_ItemPrefab = null;

        [SerializeField]
        UISprite     m_TipSpr = null;

        [SerializeField]
        PanelActiveSkill m_AcitiveSkillPanel = null;

        /// <summary>
        /// Guards the one-time build, which runs from Start or F_SetDefaultSelect, whichever comes
        /// first.
        /// </summary>
        bool m_inited = false;

        // 按钮格子对应technology_profession_list表id
        Dictionary<int, SkillChangeItemView> m_ChangeSkillItems = new Dictionary<int, SkillChangeItemView>();
        /// <summary>
        /// -1 means no grid is selected, and it never matches a key because grid ids start at
        /// m_StartGridIdx.
        /// </summary>
        int m_SelectGridID = -1;
        int m_StartGridIdx = 2;//前2个不显示 pos从2开始

        /// <summary>
        /// -1 means no skill is picked; any value above zero switches F_SetSelectItem into assign
        /// mode.
        /// </summary>
        int m_SelectSkillId = -1;

        void Start()
        {
            if (!m_inited)
            {
                InitChangeSkillItems();
                F_InitShortCutSkills();//进入面板再刷新一次（主要因为戒指改变之前的data无效或者技能激活）
                m_inited = true;
            }
        }

        void InitChangeSkillItems()
        {
            int cnt = m_PosArray.Length;
            for (int i = 0; i < cnt; ++i)
            {
                int gid = m_StartGridIdx + i;

                // The item is parented first and then has its scale and local position reset, so
                // it sits exactly on its anchor.
                GameObject obj = GameObject.Instantiate(m_ItemPrefab) ;
                obj.transform.parent = m_PosArray[i];
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                SkillChangeItemView view = obj.GetComponent<SkillChangeItemView>();
                view.F_SetParent(this);
                view.V_GridId = gid;
                m_ChangeSkillItems[gid] = view;
            }
        }

        void AddSkillItem(int pos, int pMid)
        {
            SkillModel model = SkillMgr.GetInstance().V_SkillModel;
            CSkillItem item = model.F_GetSkillItem(pMid);
            // If the model has no item for pMid, the grid keeps whatever it showed before.
            if (item == null)
            {
                return;
            }

            if (m_ChangeSkillItems.ContainsKey(pos))
            {
                SkillChangeItemView view = m_ChangeSkillItems[pos];
                if (view!=null)
                {

                    view.F_Refresh(item);
                }

            }
            else
            {
                Debuger.LogError("不存在该位置：" + pos);
            }
        }

        void RemoveSkillItem(int pos)
        {
            // Unlike AddSkillItem, an unknown pos throws KeyNotFoundException here.
            SkillChangeItemView view = m_ChangeSkillItems[pos];
            if (view != null)
            {
                view.F_Refresh(null);
            }
        }

        void SetGray(bool val)
        {
            // Greying also clears the selection, so a greyed panel never keeps a highlighted grid
            // or a picked skill.
            if (val)
            {
                F_ClearSelect();
                m_TipSpr.color = Color.black;
            }
            else
            {
                m_TipSpr.color = Color.white;
            }

            foreach (SkillChangeItemView view in m_ChangeSkillItems.Values)
            {
                view.F_SetGray(val);
            }
        }

        bool CanChange(int skillId)
        {
            SkillModel model = SkillMgr.GetInstance().V_SkillModel;
            CSkillItem skillItem = model.F_GetSkillItem(skillId);
            if (skillItem == null)
            {
                return false;
            }

            //非主动技能无法装配到快捷栏
            if (skillItem.V_SkillModelCfg.q_shortcut != 1)
            {
                return false;
            }

            return true;
        }

        public void F_InitShortCutSkills()
        {
            SkillModel model = SkillMgr.GetInstance().V_SkillModel;
            Dictionary<int, int> dic = model.F_GetAllShortCutSkills();
            // The model's grid-to-skill map fills the grids first; keys that match no view are
            // logged by AddSkillItem.
            foreach (int gid in dic.Keys)
            {
                int val = dic[gid];
                AddSkillItem(gid, val);
            }


            Dictionary<int, CDeaultSkillData> defaultData = SkillMgr.GetInstance().V_SkillModel.V_DefaultSkills;

            foreach (int mid in defaultData.Keys)
            {
                // A default skill already present in the model is skipped; it is locked only if
                // its position is a grid here and its ring is not yet obtained.
                if (SkillMgr.GetInstance().V_SkillModel.F_GetSkillItem(mid) != null)
                {
                    continue;
                }
                else
                {
                    CDeaultSkillData data = defaultData[mid];

                    if (m_ChangeSkillItems.ContainsKey(data.V_Pos) )
                    {
                        if (!RingMgr.GetInstance().v_model.F_GetRingData((EM_RingType)data.V_RingId).v_bGet)
                        {
                            m_ChangeSkillItems[data.V_Pos].F_SetLockInfo(mid, data.V_RingId);
                        }
                    }
                }
            }
        }

        public void F_AddShortCutSkill(int gid, int pMid)
        {
            AddSkillItem(gid, pMid);
        }

        public void F_RemoveShortCutSkill(int gid)
        {
            RemoveSkillItem(gid);
        }

        

        public void F_SetSelectSkillId(int pMid)
        {
            // Picking the same skill again does nothing, so the current highlight and grey state
            // stay.
            if (pMid == this.m_SelectSkillId)
            {
                return;
            }

            F_ClearSelect();

            //先设置选中
            foreach (SkillChangeItemView view in m_ChangeSkillItems.Values)
            {
                // The grid that already holds the skill is highlighted, and only the first match
                // counts.
                if (view.F_GetSkillId() == pMid)
                {
                    SetSelectPos(view.V_GridId);
                    break;
                }
            }

            this.m_SelectSkillId = pMid;

            if (CanChange(pMid))
            {
                SetGray(false);
            }
            else
            {
                // SetGray(true) runs F_ClearSelect, so a skill that fails CanChange leaves
                // m_SelectSkillId at -1, and the next grid click only displays.
                SetGray(true);
            }
        }

        void ClearSelectSkillId()
        {
            this.m_SelectSkillId = -1;
        }

        //选中第一个可装配技能
        public void F_SetDefaultSelect()
        {
            if (!m_inited)
            {
                InitChangeSkillItems();
                F_InitShortCutSkills();//进入面板再刷新一次（主要因为戒指改变之前的data无效或者技能激活）
                m_inited = true;
            }

            bool hasSelect = false;
            // Grids 7 and 6 are tried before 2 to 5; the first grid holding a skill id above zero
            // is selected.
            List<int> gridIdList = new List<int> { 7, 6, 2, 3, 4, 5 };
            for (var i = 0; i < gridIdList.Count; i++)
            {
                int gridId = gridIdList[i];
                if (m_ChangeSkillItems.ContainsKey(gridId))
                {
                    SkillChangeItemView view = m_ChangeSkillItems[gridId];
                    int mid = view.F_GetSkillId();
                    if (mid > 0)
                    {
                        hasSelect = true;
                        F_SetSelectItem(gridId);
                        return;
                    }
                }
            }

            //需要在装配技能列表中选中 如果是总攻那么激活戒指后有额外道具证明才出现 此时技能列表应该选中总攻
            if (!hasSelect)
            {
                // Grid 1 is never built, so unless a skill is picked this shows grid 1's shortcut
                // skill or 10001, and SetSelectPos only removes the old highlight.
                F_SetSelectItem(1);
            }
        }

        public void F_SendChangeSkill(int pMid)
        {
            // Only a request is sent here; the grid changes once F_AddShortCutSkill is called with
            // the result.
            if (m_SelectGridID > 0)
            {
                SkillModel model = SkillMgr.GetInstance().V_SkillModel;
                long val = model.F_GetShortCutSkill(m_SelectGridID);

                //本俩格子id相同无需切换 通知服务器切换
                if (val != pMid)
                {
                    SkillMgr.GetInstance().V_SkillLogic.F_SendAddShortCutSkill(m_SelectGridID, pMid);
                }
            }
        }

        void SetSelectPos(int pos)
        {
            // If pos has no view, the old highlight is still removed, but m_SelectGridID keeps its
            // old value.
            if (m_SelectGridID == pos)
            {
                return;
            }

            SkillChangeItemView view = null;
            if (m_ChangeSkillItems.ContainsKey(m_SelectGridID))
            {
                view = m_ChangeSkillItems[m_SelectGridID];
                view.F_SetSelect(false);
            }

            if (m_ChangeSkillItems.ContainsKey(pos))
            {
                view = m_ChangeSkillItems[pos];
                view.F_SetSelect(true);
                m_SelectGridID = pos;
            }
        }

        public void F_SetSelectItem(int gid)
        {
            //当已选中激活技能时候，装配
            if (m_SelectSkillId > 0)
            {
                SkillModel model = SkillMgr.GetInstance().V_SkillModel;
                long val = model.F_GetShortCutSkill(gid);

                //本俩格子id相同无需切换 通知服务器切换
                if (val != m_SelectSkillId)
                {
                    SkillMgr.GetInstance().V_SkillLogic.F_SendAddShortCutSkill(gid, m_SelectSkillId);
                }

                // The pick is cleared after assigning, so the next grid click is back in display
                // mode.
                ClearSelectSkillId();
            }
            else//当点击可装配技能时候 客户端做好显示
            {
                if (m_ChangeSkillItems.ContainsKey(gid))
                {
                    m_AcitiveSkillPanel.F_SetSelectItemEx(m_ChangeSkillItems[gid].F_GetSkillId());
                }
                else//默认技能显示
                {
                    SkillModel model = SkillMgr.GetInstance().V_SkillModel;
                    Dictionary<int, int> dic = model.F_GetAllShortCutSkills();

                    // When the model has no shortcut for gid, the fixed id 10001 is shown.
                    int skillId = 10001;

                    if(dic.ContainsKey(gid))
                    {
                        skillId = dic[gid];
                    }

                    m_AcitiveSkillPanel.F_SetSelectItemEx(skillId);
                }


            }
            // The clicked grid is highlighted in both modes.
            SetSelectPos(gid);
        }

        public void F_ClearSelect()
        {
            if (m_ChangeSkillItems.ContainsKey(m_SelectGridID))
            {
                SkillChangeItemView view = m_ChangeSkillItems[m_SelectGridID];
                view.F_SetSelect(false);
            }
            // The grid id is reset even when no view matched, and the picked skill is cleared as
            // well.
            m_SelectGridID = -1;

            ClearSelectSkillId();
        }
    }
}
