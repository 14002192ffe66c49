/*
 * Builds and drives the active-skill page of the skillbook window: it picks which active skills to
 * show, pages them eight at a time and keeps a skill-change view in step with selection and
 * shortcut changes. On enable the panel registers itself with the skillbook window, and the list
 * is only built once that window reports it has loaded, either at once or through the window's
 * effect-finished callback. The list starts from the player's visible learned active skills plus
 * the job's unlearned active skills. It narrows each first and second group to one tier, drops
 * skills that are replaced by a change link, sorts learned skills ahead of unlearned ones by
 * q_index, and hands the result to the base class to create pages and items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MU.Define;
using Core.Panel;
using MU.UI.Skillbook;
using MU.Scence.Battle;
using MU.Data.Config;
using MU.Property;
using MU.Manager;
using MU.Skill;


namespace MU.UI.Skillbook
{
    public class PanelActiveSkill : PanelSkillbookBase 
    {
        /// <summary>
        /// Items per page; InitSkillList uses it for both the page count and each item's page
        /// number.
        /// </summary>
        private const int PAGE_ITEM_COUNT = 8;

        [SerializeField]
        private PanelSkillChange m_SkillChangeView;

        /// <summary>
        /// Registers this panel on the skillbook window each time it is enabled; if that window is
        /// not open, nothing is registered.
        /// </summary>
        private void OnEnable()
        {
            WinSkillbook winBook = (WinSkillbook)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSkillbook);
            if (null != winBook)
            {
                winBook.F_SetActiveSkillPanel(this);
            }
        }

        /// <summary>
        /// The list is built once, after the window finishes loading: immediately if it already
        /// has, otherwise when V_OnEffectFinish fires.
        /// </summary>
        void Start()
        {
            WinSkillbook winBook = (WinSkillbook)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSkillbook);
            if (winBook != null)
            {
                if (winBook.V_Isloaded == true)
                {
                    OnAnimFinish();
                }
                else
                {
                    EventDelegate.Add(winBook.V_OnEffectFinish,OnAnimFinish);
                }
            }
        }
        protected override EM_SKillPage GetPage()
        {
            return EM_SKillPage.ActiveSkill;
        }
        /// <summary>
        /// Reduces models that share one first-group tier to one model per second group
        /// ("groupid_index"). In each second group it keeps the learned model with the highest
        /// index. If the group has no learned model, it keeps the unlearned model with the lowest
        /// index. A learned model seen later evicts an unlearned pick already held for its group.
        /// For example, 7_1 learned, 7_2 learned and 7_3 unlearned leave only 7_2. Models with no
        /// second group are appended to the caller's defaultList rather than returned. Learned
        /// picks come before unlearned ones in the result.
        /// </summary>
        private List<CSkillModel> getToAddList(List<CSkillModel> smallGroupList, Dictionary<int, int> idlst, List<CSkillModel> defaultList)
        {
            List<CSkillModel> toAddList = new List<CSkillModel>();
            Dictionary<int, List<CSkillModel>> inOnSkillDic = new Dictionary<int, List<CSkillModel>>();   //已装配的技能需要的
            Dictionary<int, CSkillModel> inOnGroup = new Dictionary<int, CSkillModel>();    //已装配的最优技能
            Dictionary<int, CSkillModel> notInOnGroup = new Dictionary<int, CSkillModel>(); //未装配的最优技能
            for (int i = 0; i < smallGroupList.Count; ++i)
            {
                CSkillModel csModel = smallGroupList[i];
                if (!string.IsNullOrEmpty(csModel.q_second_group))
                {
                    string[] s1 = csModel.q_second_group.Split('_');
                    int groupid = int.Parse(s1[0]);
                    int index = int.Parse(s1[1]);
                    if (idlst.ContainsKey(csModel.q_skillID))
                    {
                        //装配过的
                        if (notInOnGroup.ContainsKey(groupid)) notInOnGroup.Remove(groupid);
                        if (inOnGroup.ContainsKey(groupid))
                        {
                            CSkillModel lastinMod = inOnGroup[groupid];
                            string[] s2 = lastinMod.q_second_group.Split('_');
                            int cindex = int.Parse(s2[1]);
                            if (cindex < index)
                                inOnGroup[groupid] = csModel;
                        }
                        else
                            inOnGroup[groupid] = csModel;
                    }
                    else
                    {
                        //没装配过
                        if (inOnGroup.ContainsKey(groupid)) continue;
                        if (notInOnGroup.ContainsKey(groupid))
                        {
                            CSkillModel lastinMod = notInOnGroup[groupid];
                            string[] s2 = lastinMod.q_second_group.Split('_');
                            int cindex = int.Parse(s2[1]);
                            if (cindex > index)
                                notInOnGroup[groupid] = csModel;
                        }
                        else
                            notInOnGroup[groupid] = csModel;
                    }
                }
                else
                {
                    defaultList.Add(csModel);
                }
            }
            toAddList.AddRange(inOnGroup.Values);
            toAddList.AddRange(notInOnGroup.Values);
            return toAddList;
        }
        //clear 之前创建的item并创建当前skilllist的item
        private void InitSkillList()
        {
            List<CSkillModel> models = new List<CSkillModel>();
            Dictionary<int, int> idlst = new Dictionary<int, int>();
            Dictionary<int, CSkillItem> allSkills = SkillMgr.GetInstance().V_SkillModel.F_GetAllSkills();
            foreach (CSkillItem citem in allSkills.Values)
            {
                if (citem.V_SkillModelCfg.q_trigger_type == (int)EM_SkillType.ActiveSkill && citem.V_SkillModelCfg.q_ui_visible == 1)
                {
                    models.Add(citem.V_SkillModelCfg);
                    idlst.Add(citem.V_SkillModelCfg.q_skillID, citem.V_ModelID);
                }
            }

            // Adds the job's showable active skills that are not learned yet, so the page also
            // lists skills still to be gained.
            List<CSkillModel> cfgs = new List<CSkillModel>();
            List<CSkillModel> jobSkillList = DBMgr.GetInstance().V_SkillConfigDB.F_GetAllJobShowSkills(BattleMgr.GetInstance().V_UserModel.V_Job);
            for (int i = 0; i < jobSkillList.Count; i++)
            {
                int key = jobSkillList[i].q_skillID;
                CSkillModel cfg = jobSkillList[i];
                if (cfg.q_trigger_type != (int)EM_SkillType.ActiveSkill) continue;
                if (!idlst.ContainsKey(key)) cfgs.Add(jobSkillList[i]);
            }

            // Drops any unlearned job skill that a learned skill names in q_skill_change, so it
            // does not appear twice.
            for (int i = 0, max = models.Count; i < max; i++)
            {
                for (int j = 0; j < cfgs.Count;)
                {
                    if (models[i].q_skill_change == cfgs[j].q_skillID)
                        cfgs.RemoveAt(j);
                    else
                        j++;
                }
            }
            models.AddRange(cfgs);
            List<CSkillModel> list = new List<CSkillModel>();
            List<CSkillModel> defaultList = new List<CSkillModel>();
            // Parses q_first_group as "groupId_tier". For groups with a learned skill, maxGroup
            // keeps the highest learned tier. For groups with no learned skill, minGroup keeps the
            // lowest unlearned tier. Models without a first group go straight to defaultList.
            if (models.Count > 0)
            {
                Dictionary<int, List<CSkillModel>> groupDic = new Dictionary<int, List<CSkillModel>>();
                //minGroup有一个数值代表的是主分支里面的 x.y 的x
                Dictionary<int, int> minGroup = new Dictionary<int, int>();
                Dictionary<int, int> maxGroup = new Dictionary<int, int>();
                for (int i = 0; i < models.Count; ++i)
                {
                    CSkillModel model = models[i];
                    int groupId = 0;
                    int groupidx = 0;
                    if (!string.IsNullOrEmpty(model.q_first_group))
                    {
                        string[] s = model.q_first_group.Split('_');
                        groupId = int.Parse(s[0]);
                        groupidx = int.Parse(s[1]);
                        if (groupDic.ContainsKey(groupId))
                        {
                            groupDic[groupId].Add(model);
                        }
                        else
                        {
                            groupDic[groupId] = new List<CSkillModel>() { model };
                        }

                        if (idlst.ContainsKey(model.q_skillID))
                        {
                            if (maxGroup.ContainsKey(groupId))
                            {
                                if (maxGroup[groupId] < groupidx)
                                    maxGroup[groupId] = groupidx;
                            }
                            else
                            {
                                maxGroup[groupId] = groupidx;
                            }
                        }
                        else
                        {
                            if (minGroup.ContainsKey(groupId))
                            {
                                if (minGroup[groupId] > groupidx)
                                {
                                    minGroup[groupId] = groupidx;
                                }
                            }
                            else
                            {
                                minGroup[groupId] = groupidx;
                            }
                        }
                    }
                    else
                    {
                        defaultList.Add(model);
                    }
                }

                // For each group with a learned skill, every model at the highest learned tier
                // goes to getToAddList, unlearned ones at that tier included. Lower tiers are
                // hidden.
                List<CSkillModel> equalList = new List<CSkillModel>();
                Dictionary<int, int>.Enumerator itor;
                itor = maxGroup.GetEnumerator();
                while (itor.MoveNext())
                {
                    equalList.Clear();
                    var max = itor.Current;
                    List<CSkillModel> childsList = groupDic[max.Key];
                    for (int j = 0; j < childsList.Count; ++j)
                    {
                        CSkillModel childModel = childsList[j];
                        string[] s = childModel.q_first_group.Split('_');
                        int tempSec = int.Parse(s[1]);
                        if (tempSec == max.Value)
                        {
                            equalList.Add(childModel);
                        }
                    }
                    list.AddRange( getToAddList(equalList, idlst, defaultList));
                }
                itor.Dispose();
                //minGroup:{90=>3,70=>1,80=>2}
                //group90<100,110,123>; group70<72>;group80<82,81>
                itor = minGroup.GetEnumerator();
                while (itor.MoveNext())
                {
                    var min = itor.Current;
                    if (maxGroup.ContainsKey(min.Key)) continue;
                    //itor暂时的容器

                    equalList.Clear();

                    var max = itor.Current;
                    //Group
                    List<CSkillModel> childsList = groupDic[max.Key];
                    for (int j = 0; j < childsList.Count; ++j)
                    {
                        CSkillModel childModel = childsList[j];
                        string[] s = childModel.q_first_group.Split('_');
                        int tempSec = int.Parse(s[1]);
                        if (tempSec == max.Value)
                        {
                            equalList.Add(childModel);
                        }
                    }
                    list.AddRange(getToAddList(equalList, idlst, defaultList));
                }
                itor.Dispose();

            }

            // defaultList also holds models with no second group that getToAddList appended, so
            // they are added here together with the ungrouped ones.
            list.AddRange(defaultList);

            // Learned skills sort first: true.CompareTo(false) is 1, and negating it puts the
            // learned model ahead. Within the learned set and within the unlearned set, order
            // follows ascending q_index.
            list.Sort((CSkillModel cfg1, CSkillModel cfg2) =>
                {
                    if (cfg1 != null && cfg2 != null)
                    {
                        if (idlst.ContainsKey(cfg1.q_skillID) == idlst.ContainsKey(cfg2.q_skillID))
                        {
                            return cfg1.q_index.CompareTo(cfg2.q_index);
                        }
                        else
                        {
                            return -idlst.ContainsKey(cfg1.q_skillID).CompareTo(idlst.ContainsKey(cfg2.q_skillID));
                        }

                    }
                    return 0;
                });

            models = list;
            // Removes unlearned skills that carry a change link, so only learned skills can
            // replace another one.
            for (int i = 0; i < models.Count;)
            {
                int key = models[i].q_skillID;
                bool select = idlst.ContainsKey(key);
                if (!select && models[i].q_skill_change != 0)
                {

                    models.Remove(models[i]);
                }
                else
                {
                    i++;
                }
            }

            // Collects the learned skill ids that some remaining model replaces through
            // q_skill_change. The next loop hides those originals, leaving only the replacing
            // skill.
            List<int> idxs = new List<int>();

            foreach (int i in idlst.Keys)
            {
                for (int j = 0; j < models.Count; j++)
                {
                    if (models[j].q_skill_change != 0 && models[j].q_skill_change == i)
                    {
                        idxs.Add(i);
                        break;
                    }
                }
            }
            for (int i = 0; i < models.Count;)
            {
                if (idxs.Contains(models[i].q_skillID))
                {
                    models.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }


            int count = models.Count;
            // With nothing to show, no pages or items are created and m_DefaultSelectId is left
            // unchanged.
            if (count < 1) return;

            //主动技能视图的页是通过id寻址
            m_DefaultSelectId = models[0].q_skillID;
            // Ceiling division: for 17 skills, 17 % 8 is 1, so the page count is 17 / 8 + 1 = 3.
            // Exactly 16 skills gives 2 pages.
            int pageNum = (count % PAGE_ITEM_COUNT == 0) ? count / PAGE_ITEM_COUNT : count / PAGE_ITEM_COUNT + 1;
            for (int i = 0; i < pageNum; i++)
            {
                CreatePageItem(i);
            }
            // Item i goes on page i / 8; for example, the tenth item (i = 9) lands on page 1. The
            // select flag passed with each item marks whether the skill is learned.
            for (int i = 0; i < models.Count; i++)
            {
                int key = models[i].q_skillID;
                bool select = idlst.ContainsKey(key);
                int pageNo = i / PAGE_ITEM_COUNT;
                CreateSkillItem(models[i], pageNo, select);
            }
            // Each page lays out its items before the outer grid repositions the pages.
            for (int i = 0; i < m_PageList.Count; i++)
            {
                m_PageList[i].F_RepositonAll();
            }
            m_Grid.Reposition();

        }

        /// <summary>
        /// Sets the lock state of every created item from whether the equip bar is open. Skills in
        /// the CannotReplaceSkill set get the opposite lock state from all other skills.
        /// </summary>
        private void RefreshLockSkills()
        {
            bool bCanChange = BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_IsNotChangeAva();//是否开放装配栏
            List<int> godskillids = SkillMgr.GetInstance().V_SkillModel.F_GetGodSkill((int)EM_GodSkill.CannotReplaceSkill);

            foreach (int skillid in m_SkillItems.Keys)
            {
                SkillbookItemView item = m_SkillItems[skillid];
                if (godskillids.Contains(skillid) == true)
                {
                    item.F_SetLock(bCanChange);
                }
                else
                {
                    item.F_SetLock(!bCanChange);
                }
            }
        }

        /// <summary>
        /// args[0] is the shortcut slot index. The slot's current skill is read back from the skill
        /// model: a result of 0 clears the slot in the change view, and any other id fills it.
        /// </summary>
        private void OnShortCutSkillChange(params object[] args)
        {
            if (args.Length < 1) return;

            int shortcutIdx = (int)args[0];
            int skillId = SkillMgr.GetInstance().V_SkillModel.F_GetShortCutSkill(shortcutIdx);
            if (skillId == 0)
            {
                m_SkillChangeView.F_RemoveShortCutSkill(shortcutIdx);
            }
            else
            {
                m_SkillChangeView.F_AddShortCutSkill(shortcutIdx, skillId);
            }
        }

        /// <summary>
        /// The item list must exist before Init and the event binding, and the change view's
        /// default selection is set last. The change view is optional and skipped when unassigned.
        /// </summary>
        private void OnAnimFinish()
        {
            InitSkillList();
            Init(SkillMgr.GetInstance().V_SkillModel);
            BindModel(EM_SkillEvent.CutSkillChange, OnShortCutSkillChange);

            if (m_SkillChangeView != null)
            {
                m_SkillChangeView.F_SetDefaultSelect();
            }
        }

        /// <summary>
        /// Runs the base selection, then mirrors the selected id into the change view when one is
        /// assigned.
        /// </summary>
        public override void F_SetSelectItem(int selectId)
        {
            base.F_SetSelectItem(selectId);
            if (m_SkillChangeView != null) { m_SkillChangeView.F_SetSelectSkillId(selectId); }
        }
        /// <summary>
        /// 激活技能列表窗口初始化有重新创建所有窗口并刷新所有item，该方法是在item已经创建的时候，定位到该item所在的页
        /// </summary>
        public void F_SetSelectItemEx(int selectId)
        {
            // This calls the base selection directly, so the change view is not updated here,
            // unlike F_SetSelectItem.
            base.F_SetSelectItem(selectId);

            // Centers on the page holding the item, only if the item exists and its page index is
            // within m_PageList.
            if (m_SkillItems.ContainsKey(selectId))
            {
                int pageno = m_SkillItems[selectId].V_PageIdx;
                if (pageno < m_PageList.Count)
                {
                    m_Center.CenterOn(m_PageList[pageno].transform);
                }
            }
        }
    }


}
