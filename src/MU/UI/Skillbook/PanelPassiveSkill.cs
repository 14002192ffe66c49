/*
 * Builds the passive-skill page of the skill book from two sources: the player's owned skills from
 * SkillMgr, and the skills the config database shows for the player's job. Everything happens
 * once, in Start, through InitSkillList. That method filters both lists and merges them. It
 * reduces each upgrade chain, described by q_first_group and q_second_group, to a single entry,
 * then sorts with owned skills first. Finally it hands the list to the inherited CreatePageItem
 * and CreateSkillItem helpers, twelve entries per page. A dictionary of owned skill ids is shared
 * by every stage and decides whether each entry is shown as learned.
 */
using Core.Panel;
using System.Collections.Generic;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using UnityEngine;
using MU.Skill;

namespace MU.UI.Skillbook
{
    public class PanelPassiveSkill : PanelSkillbookBase
    {
        /// <summary>
        /// Number of skill entries per page; it is used both for the page count and for the page
        /// index of each entry.
        /// </summary>
        private const int PAGE_ITEM_COUNT = 12;

        public PanelPassiveSkill()
        {

        }

        void OnEnable()
        {

            WinSkillbook _win = (WinSkillbook)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSkillbook);

            if (null != _win)
            {
                 
            }
        }

        /// <summary>
        /// Unity calls Start once, after the first OnEnable, so the list is built a single time for
        /// the life of this component.
        /// </summary>
        void Start()
        {
            InitSkillList();
        }

        /// <summary>
        /// Tells the shared skill book base which page this panel represents.
        /// </summary>
        protected override EM_SKillPage GetPage()
        {
            return EM_SKillPage.PassiveSkill;
        }
        
        /// <summary>
        /// Runs in stages, each narrowing _allskillArr. First it gathers owned and unowned
        /// candidates, then removes replaced skills and collapses grouped chains. It sorts, drops
        /// rebirth-related and superseded entries, and lastly creates page and item widgets.
        /// </summary>
        private void InitSkillList()
        {
            List<CSkillModel> _allskillArr = new List<CSkillModel>();
            // Maps skill id to model id for every owned passive skill; only its keys are read
            // afterwards, as the test for whether a skill is owned.
            Dictionary<int, int> _idlst = new Dictionary<int, int>();
			var _userskilllst = SkillMgr.GetInstance().V_SkillModel.F_GetAllSkills();
            foreach (var _itemout in _userskilllst.Values)
            {
                // Owned skills with an active trigger type, or with q_ui_visible other than 1, are
                // left off this page.
                if (_itemout.V_SkillModelCfg.q_trigger_type == (int)SkillTriggerType.SkillActive || _itemout.V_SkillModelCfg.q_ui_visible != 1)
                {
                    continue;
                }
                _allskillArr.Add(_itemout.V_SkillModelCfg);
                // Dictionary.Add throws if two owned skills share a q_skillID.
                _idlst.Add(_itemout.V_SkillModelCfg.q_skillID, _itemout.V_ModelID);
            }

            List<CSkillModel> _allprofskillArr = new List<CSkillModel>();
            List<CSkillModel> _allstudyskilllst = DBMgr.GetInstance().V_SkillConfigDB.F_GetAllJobShowSkills(BattleMgr.GetInstance().V_UserModel.V_Job);
            for (int i = 0; i < _allstudyskilllst.Count; i++)
            {
                int _skillid = _allstudyskilllst[i].q_skillID;
                CSkillModel _skillcfg = _allstudyskilllst[i];
                // Keeps only unowned non-active job skills, so that no skill appears twice once
                // the two lists are merged.
                if (_skillcfg.q_trigger_type == (int)SkillTriggerType.SkillActive || _idlst.ContainsKey(_skillid) == true)
                {
                    continue;
                }
                _allprofskillArr.Add(_allstudyskilllst[i]);
            }
            //!!!!!!!!!!从学习列表里面把需要替换的被动技能去掉
            for (int i = 0, max_i = _allskillArr.Count; i < max_i; i++)
            {
                // j advances only when nothing is removed, because RemoveAt shifts the next
                // element into slot j; this removes every match, not just the first.
                for (int j = 0; j < _allprofskillArr.Count;)
                {
                    // An owned skill whose q_skill_change names an unowned job skill hides that
                    // skill.
                    if (_allskillArr[i].q_skill_change == _allprofskillArr[j].q_skillID)
                    {
                        _allprofskillArr.RemoveAt(j);
                        continue;
                    }
                    ++j;
                }
            }
            _allskillArr.AddRange(_allprofskillArr);


            List<CSkillModel> _lastlst = new List<CSkillModel>();
            List<CSkillModel> _lastprofskilllst = new List<CSkillModel>();
            if (_allskillArr.Count > 0)
            {
                var groupDic = new Dictionary<int, List<CSkillModel>>();
                Dictionary<int, int> _minroupidDic = new Dictionary<int, int>();
                Dictionary<int, int> _maxroupidDic = new Dictionary<int, int>();

                // q_first_group has the form "group_step", where the step orders skills within the
                // group. For each group the loop records the highest step among owned skills and
                // the lowest step among unowned ones. Skills with no group go straight to
                // _lastlst. Example: owned steps 1 and 2 plus unowned step 3 in group 5 give a max
                // of 2 and a min of 3.
                for (int i = 0; i < _allskillArr.Count; i++)
                {
                    var cfg = _allskillArr[i];
                    int firstgroupid = 0;
                    int nextgroupid = 0;
                    if (string.IsNullOrEmpty(cfg.q_first_group) == false)
                    {
                        string[] firstgrouparr = cfg.q_first_group.Split('_');
                        // Both parts must parse as integers and an underscore must be present, or
                        // int.Parse or the index will throw.
                        firstgroupid = int.Parse(firstgrouparr[0]);
                        nextgroupid = int.Parse(firstgrouparr[1]);

                        if (groupDic.ContainsKey(firstgroupid))
                        {
                            groupDic[firstgroupid].Add(cfg);
                        }
                        else
                        {
                            groupDic[firstgroupid] = new List<CSkillModel>() { cfg };
                        }

                        if (_idlst.ContainsKey(cfg.q_skillID) == true)
                        {
                            if (_maxroupidDic.ContainsKey(firstgroupid))
                            {
                                if (_maxroupidDic[firstgroupid] < nextgroupid)
                                {
                                    _maxroupidDic[firstgroupid] = nextgroupid;
                                }
                            }
                            else
                            {
                                _maxroupidDic[firstgroupid] = nextgroupid;
                            }
                        }
                        else
                        {
                            if (_minroupidDic.ContainsKey(firstgroupid))
                            {
                                if (_minroupidDic[firstgroupid] > nextgroupid)
                                {
                                    _minroupidDic[firstgroupid] = nextgroupid;
                                }
                            }
                            else
                            {
                                _minroupidDic[firstgroupid] = nextgroupid;
                            }
                        }
                    }
                    else
                    {
                        _lastlst.Add(cfg);
                    }
                }

                List<CSkillModel> resulttmplst = new List<CSkillModel>();
                var tmpmaxroupidDicEnumerator = _maxroupidDic.GetEnumerator();

                // For groups with an owned member, only the entries at the highest owned step are
                // kept; in the example above, only step 2 of group 5 survives.
                while (tmpmaxroupidDicEnumerator.MoveNext())
                {
                    var item = tmpmaxroupidDicEnumerator.Current;
                    var grouplst = groupDic[item.Key];
                    for (int i = 0; i < grouplst.Count; i++)
                    {
                        var cfg = grouplst[i];
                        var firstgrouparr = cfg.q_first_group.Split('_');
                        int nextgroupid = int.Parse(firstgrouparr[1]);
                        if (nextgroupid == item.Value)
                        {
                            resulttmplst.Add(cfg);
                            continue;
                        }
                    }
                }

                tmpmaxroupidDicEnumerator.Dispose();
                var tmpminroupidDicEnumerator = _minroupidDic.GetEnumerator();

                while (tmpminroupidDicEnumerator.MoveNext())
                {
                    var item = tmpminroupidDicEnumerator.Current;
                    // A group with an owned member was already handled by the loop above. Groups
                    // with no owned member contribute their lowest step instead, which is the
                    // first one the player could learn.
                    if (_maxroupidDic.ContainsKey(item.Key) == true)
                    {
                        continue;
                    }
                    var grouplst = groupDic[item.Key];
                    for (int i = 0; i < grouplst.Count; i++)
                    {
                        var cfg = grouplst[i];
                        var firstgrouparr = cfg.q_first_group.Split('_');
                        int nextgroupid = int.Parse(firstgrouparr[1]);
                        if (nextgroupid == item.Value)
                        {
                            resulttmplst.Add(cfg);
                            continue;
                        }
                    }
                }
                tmpminroupidDicEnumerator.Dispose();

                Dictionary<int, CSkillModel> tmpupidcfgdic = new Dictionary<int, CSkillModel>();
                Dictionary<int, CSkillModel> tmplowidcfgdic = new Dictionary<int, CSkillModel>();

                // Runs a second pass over the chosen entries using q_second_group, in the same
                // "id_step" form. When the id is a key of _idlst, the entry with the highest step
                // is kept per id in tmpupidcfgdic. Otherwise the entry with the lowest step is
                // kept in tmplowidcfgdic. Entries without a second group are passed on to
                // _lastlst.
                for (int i = 0; i < resulttmplst.Count; i++)
                {
                    var cfg = resulttmplst[i];
                    if (string.IsNullOrEmpty(cfg.q_second_group) == false)
                    {
                        string[] secondgrouparr = cfg.q_second_group.Split('_');
                        int secondgroupid = int.Parse(secondgrouparr[0]);
                        int nextgroupid = int.Parse(secondgrouparr[1]);

                        if (_idlst.ContainsKey(secondgroupid))
                        {
                            // An entry in the owned-side dictionary takes precedence, so any
                            // low-side entry for the same id is dropped.
                            if (tmplowidcfgdic.ContainsKey(secondgroupid))
                            {
                                tmplowidcfgdic.Remove(secondgroupid);
                            }
                            if (tmpupidcfgdic.ContainsKey(secondgroupid))
                            {
                                var tmpcfg = tmpupidcfgdic[secondgroupid];
                                string[] _secondgrouparr = tmpcfg.q_second_group.Split('_');
                                int _nextgroupid = int.Parse(_secondgrouparr[1]);
                                if (_nextgroupid < nextgroupid)
                                {
                                    tmpupidcfgdic[secondgroupid] = cfg;
                                }
                            }
                            else
                            {
                                tmpupidcfgdic[secondgroupid] = cfg;
                            }
                        }
                        else
                        {
                            if (tmpupidcfgdic.ContainsKey(secondgroupid))
                            {
                                continue;
                            }
                            if (tmplowidcfgdic.ContainsKey(secondgroupid))
                            {
                                var tmpcfg = tmplowidcfgdic[secondgroupid];
                                string[] _secondgrouparr = tmpcfg.q_second_group.Split('_');
                                int _nextgroupid = int.Parse(_secondgrouparr[1]);
                                if (_nextgroupid > nextgroupid)
                                {
                                    tmplowidcfgdic[secondgroupid] = cfg;
                                }
                            }
                            else
                            {
                                tmplowidcfgdic[secondgroupid] = cfg;
                            }
                        }
                    }
                    else
                    {
                        _lastlst.Add(cfg);
                    }
                }

                // Order after this line is the upper picks, then the lower picks, then the
                // ungrouped entries; the sort below decides the final order.
                _lastprofskilllst.AddRange(tmpupidcfgdic.Values);
                _lastprofskilllst.AddRange(tmplowidcfgdic.Values);
            }
            _lastprofskilllst.AddRange(_lastlst);
            // Owned skills come before unowned ones, and q_index breaks ties in ascending order.
            // Example: true.CompareTo(false) is 1 and its negation is -1, so an owned cfg1 sorts
            // ahead of an unowned cfg2. Null entries compare as equal.
            _lastprofskilllst.Sort
                (            
                (cfg1, cfg2) =>
                {
                    if (cfg1 != null && cfg2 != null)
                    {
                        if (_idlst.ContainsKey(cfg1.q_skillID) == _idlst.ContainsKey(cfg2.q_skillID))
                        {
                            return cfg1.q_index.CompareTo(cfg2.q_index);
                        }
                        return -_idlst.ContainsKey(cfg1.q_skillID).CompareTo(_idlst.ContainsKey(cfg2.q_skillID));
                    }
                    return 0;
                }            
                );
            

            // From here on, _allskillArr refers to the sorted, collapsed list and no longer to the
            // merged list built earlier.
            _allskillArr = _lastprofskilllst;

            //-------------------------转生使用的技能去掉
            for (int i = 0; i < _allskillArr.Count; )
            {
                int _skillid = _allskillArr[i].q_skillID;
                bool _haveskill = _idlst.ContainsKey(_skillid);
                // An unowned skill with a nonzero q_skill_change is removed; the index stays put
                // after a removal for the same reason as in the earlier loop.
                if(_haveskill == false && _allskillArr[i].q_skill_change != 0 )
                {
                    _allskillArr.Remove(_allskillArr[i]);
                    continue;
                }
                ++i;
            }

            List<int> _removeprofid = new List<int>();
            var _userskillenum = _idlst.Keys.GetEnumerator();
            // Collects each owned skill id that some remaining entry names as its q_skill_change.
            // After the previous loop, every entry with a nonzero q_skill_change is owned, so
            // these are owned skills that have already been replaced by another owned skill.
            while (_userskillenum.MoveNext())
            {
                int _userskllid = _userskillenum.Current;
                for (int i = 0; i < _allskillArr.Count; i++)
                {
                    if (_allskillArr[i].q_skill_change != 0 && _allskillArr[i].q_skill_change == _userskllid)
                    {
                        _removeprofid.Add(_userskllid);
                        break;
                    }
                }
            }
            _userskillenum.Dispose();


            // Removes the replaced skills found above, so that only the replacing skill is listed.
            for (int i = 0; i < _allskillArr.Count;)
            {
                int _skillid = _allskillArr[i].q_skillID;
                if(_removeprofid.Contains(_skillid))
                {
                    _allskillArr.RemoveAt(i);
                    continue;
                }
                ++i;
            }


            int _alllen = _allskillArr.Count;

            // With an empty list, no pages or items are created and m_DefaultSelectId is left
            // unchanged.
            if (_alllen < 1)
            {
                return;
            }

            // After sorting, the first entry is an owned skill whenever at least one owned skill
            // remains.
            m_DefaultSelectId = _allskillArr[0].q_skillID ;
            // Integer ceiling of count divided by 12: 24 entries give 2 pages and 25 give 3.
            int _pagenum = _alllen % PAGE_ITEM_COUNT == 0 ? _alllen / PAGE_ITEM_COUNT : _alllen / PAGE_ITEM_COUNT + 1;
            for (int i = 0; i < _pagenum; i++)
            {
                CreatePageItem(i);
            }

            for (int i = 0; i < _allskillArr.Count; i++)
            {
                int _skillid = _allskillArr[i].q_skillID;
                bool _haveskill = _idlst.ContainsKey(_skillid);
                // Entries 0 to 11 go on page 0, entries 12 to 23 on page 1, and so on, which
                // matches the pages created above.
                int _indexid = i / PAGE_ITEM_COUNT;
                CreateSkillItem(_allskillArr[i], _indexid, _haveskill);
            }

            // Every item must be created before the pages and then the grid are repositioned, and
            // the default selection is applied last, once the layout is final.
            for (int i = 0; i < m_PageList.Count; i++)
            {
                m_PageList[i].F_RepositonAll();
            }
            m_Grid.Reposition();

            F_SetSelectItem(m_DefaultSelectId);
        }
    }
}
