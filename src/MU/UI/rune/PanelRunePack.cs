/*
 * Drives the rune bag tab: it fills a recycled scroll list from the rune model's bag, sorted by
 * configured quality order, and tracks which runes are marked for dissolving along with the
 * experience and crystals they would give. Four collections are shared. m_KeyList is the display
 * order, where slot index equals key position. m_RuneItems maps bag ids to the views now showing
 * them. m_ScreenRuneList holds the marked ids, and m_ScreenQualityList holds the active quality
 * filters. Quality toggles rebuild the marks and then re-sum the totals, while item views add or
 * remove single marks. Dissolving sends the marks to the server; F_OnRuneSwallow hides the views
 * at once and DelayRemove drops their slots 0.2 seconds later.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Core.Panel;
using static Core.MVC.Notifier;
using MU.Data.Config;
using MU.Manager;
using MU.UI.Base;
using MU.Scence.Battle;
using MU.Base.Rune;
using MU.Define;

namespace MU.UI.rune
{
    public class PanelRunePack : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        private UILabel m_CurExpLabel;               //当前符文经验
        [SerializeField]
        private UILabel m_AddExpLabel;               //溶解增加的经验
        [SerializeField]
        private UILabel m_CrystalNumLabel;           //符文水晶
        [SerializeField]
        private UILabel m_AddCrystalNumLabel;        //增加的符文水晶

        [SerializeField]
        private GameObject m_NoneMark;            //背包为空标记
        [SerializeField]
        private UIPlayAnimation m_SwallowEff;
        [SerializeField]
        private GameObject m_SwallowItemEff;

        [SerializeField]
        private UIScrollView m_Scroll;
        [SerializeField]
        private ScrollItemList m_ScrollItemList;

        [SerializeField]
        private List<UIToggle> m_QualityTogs = new List<UIToggle>();

        [SerializeField]
        private GameObject m_BtnsGo;//溶解合成Go
        [SerializeField]
        private GameObject m_CompoundBtnGo;//合成Go

        /// <summary>
        /// key 符文背包对象id 刷新符文列表
        /// </summary>
        private Dictionary<long, PackRuneItemView> m_RuneItems = new Dictionary<long, PackRuneItemView>();

        /// <summary>
        /// 通过品质筛选
        /// </summary>
        private List<int> m_ScreenQualityList = new List<int>();

        /// <summary>
        /// 通过拖拽Toggle选择符文
        /// </summary>
        private List<long> m_ScreenRuneList = new List<long>();

        /// <summary>
        /// Time of the last dissolve press made with a non-empty selection; a request goes out only
        /// if more than one second has passed since then, and every such press resets it, so steady
        /// tapping keeps being suppressed.
        /// </summary>
        private float m_LastClickTime = 0f;

        /// <summary>
        /// 根据品质排序
        /// </summary>
        private List<long> m_KeyList = null;

        void Start()
        {
            GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.Rune_Swallow,true);

            // The load callback must be set before any slot is updated so each slot gets bound to
            // a rune; MAX_NUM slots are pre-added, and SortItems later resets the first
            // m_KeyList.Count of them.
            m_ScrollItemList.F_Init();
            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);
            for (int i = 0; i < RuneMgr.GetInstance().V_Model.MAX_NUM; i++)
            {
                m_ScrollItemList.F_AddItem(false);
            }
            m_ScrollItemList.F_UpdateItemList();


            // Init ties this panel to the rune model so the BindModel handlers below receive its
            // events.
            Init(RuneMgr.GetInstance().V_Model);

            BindModel(EM_RuneEventType.PackRuneRemove, OnRemoveRune);
            BindModel(EM_RuneEventType.PackRuneAdd, OnAddRune);
            BindModel(EM_RuneEventType.RuneCurExpChange, OnCurExpChange);
            BindModel(EM_RuneEventType.RuneCrystalNumChange, OnCurExpChange);//符文经验变化或者符文水晶变化都可以刷新符文经验显示
            BindModel(EM_RuneEventType.RuneCrystalNumChange, OnCrystalNumChange);

            // Keys are built and sorted before the labels are filled; an empty bag only shows the
            // empty mark and leaves m_KeyList null.
            InitAllPackRuneItems();
            RefreshCurExp();
            RefreshCrystalNum();

            // The swallow guide waits for the window's opening effect when the window is not
            // loaded yet, otherwise it shows at once.
            WinRune winRune = (WinRune)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRune);
            if (null != winRune)
            {
                if (winRune.V_Isloaded)
                {
                    ShowGuide();
                }
                else
                {
                    EventDelegate.Add(winRune.V_OnEffectFinish, ShowGuide);
                }
            }

            RefreshFunction();
        }

        /// <summary>
        /// The crystal count label is visible only while the rune compound function is open.
        /// </summary>
        private void RefreshFunction()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.RuneCompound))
            {
                m_CrystalNumLabel.gameObject.SetActive(true);
            }
            else
            {
                m_CrystalNumLabel.gameObject.SetActive(false);
            }
        }

        private void ShowGuide()
        {
            GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.Rune_OneKeySwallow);
        }

        void OnEnable()
        {
            //这里有个错位问题   Rune_PackTab移出去OnEnable之前先执行
            WinRune winRune = (WinRune)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRune);
            if (null != winRune)
            {
                winRune.F_SetPackWin(this);
            }

            // Switching on the first two quality toggles restores the default filter each time the
            // tab is shown; OnDisable switches them all off again.
            if (m_QualityTogs.Count > 1)
            {
                m_QualityTogs[0].value = true;
                m_QualityTogs[1].value = true;
            }

            if ( null != m_KeyList && m_KeyList.Count>0)
            { 
                //在Block界面删除虚光之后   m_RuneItems这个容器会被清空
                //所以再回到背包界面时  虚光无法刷新
                SortItems();
            }
        }

        /// <summary>
        /// Leaving the tab drops every mark and switches off all quality toggles, so the next visit
        /// starts from the default selection that OnEnable sets.
        /// </summary>
        void OnDisable()
        {
            ClearAllScreenRunes();

            for (int i = 0; i < m_QualityTogs.Count; i++)
            {
                m_QualityTogs[i].value = false;
            }

            HideAllEff();
        }

        private void HideAllEff()
        {
            if (m_SwallowEff.animator != null)
            {
                m_SwallowEff.animator.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Scroll list load callback. Slots past the end of m_KeyList are left untouched, and a
        /// recycled view is re-keyed to its new id and shows that id's selected state.
        /// </summary>
        private void OnInitItem(GameObject go, int idx)
        {
            // Slot indices are positions in m_KeyList, so the view for index 0 shows the
            // highest-ordered rune after SortItems.
            if (null != m_KeyList && idx < m_KeyList.Count)
            {
                PackRuneItemView itemView = go.GetComponent<PackRuneItemView>();
                if (null != itemView)
                {
                    long id = m_KeyList[idx];
                    itemView.F_SetParent(this);
                    itemView.F_RefreshInfo(id);

                    // Selection comes from m_ScreenRuneList, not from the view, because a recycled
                    // view may still carry the highlight of the rune it showed before.
                    itemView.F_SetSelect(m_ScreenRuneList.Contains(id));

                    // Removing old mappings first keeps one id per view: a view that showed id 5
                    // and is now bound to id 9 leaves only 9 mapped to it.
                    UnbindView(itemView);
                    m_RuneItems[id] = itemView;
                }
            }
        }


        /// <summary>
        /// Drops every map entry that still points to the given view.
        /// </summary>
        private void UnbindView(PackRuneItemView view)
        {
            // Keys are collected first and removed afterwards because removing from a Dictionary
            // while enumerating it throws InvalidOperationException.
            List<long> staleIds = new List<long>();
            foreach (KeyValuePair<long, PackRuneItemView> pair in m_RuneItems)
            {
                if (pair.Value == view)
                {
                    staleIds.Add(pair.Key);
                }
            }
            for (int i = 0; i < staleIds.Count; i++)
            {
                m_RuneItems.Remove(staleIds[i]);
            }
        }

        /// <summary>
        /// 刷新符文背包
        /// 背包按品质降序排列
        /// </summary>
        private void InitAllPackRuneItems()
        {
            Dictionary<long, CRuneDataObj> packRunes = RuneMgr.GetInstance().V_Model.V_PackRuns;

            // With an empty bag m_KeyList stays null, so SortItems returns early until OnAddRune
            // creates the list.
            if (packRunes.Count < 1)
            {
                //没有符文  
                m_NoneMark.SetActive(true);
                return;
            }

            m_KeyList = new List<long>(packRunes.Keys);

            SortItems();
        }

        private void SortItems()
        {
            Dictionary<long, CRuneDataObj> packRunes = RuneMgr.GetInstance().V_Model.V_PackRuns;

            if (null == m_KeyList)
            {
                return;
            }

            // Only the count is compared; when it differs the key list is rebuilt from the model's
            // bag keys in dictionary order before sorting.
            if (m_KeyList.Count != packRunes.Count)
            {
                //背包符文数量有变化
                m_KeyList = new List<long>(packRunes.Keys);
            }

            if (m_KeyList.Count > 1)
            {
                //根据实际品质排序
                m_KeyList.Sort(
                                (v1, v2) =>
                                {
                                    if (packRunes.ContainsKey(v1) && packRunes.ContainsKey(v2))
                                    {
                                        CRune cfg1 = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(packRunes[v1].V_ModelID);
                                        CRune cfg2 = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(packRunes[v2].V_ModelID);

                                        if (null != cfg1 && null != cfg2)
                                        {
                                            // Compares cfg2 against cfg1 to sort descending by
                                            // q_order: runes with orders 3 and 5 end up as 5 then
                                            // 3. Pairs missing bag data or config compare equal,
                                            // and List.Sort is not stable, so ties may change
                                            // places.
                                            return cfg2.q_order.CompareTo(cfg1.q_order);//降序排列
                                        }
                                    }
                                    return 0;

                                }
                             );
            }
            else if (m_KeyList.Count < 1)
            {
                //没有符文  
                m_NoneMark.SetActive(true);
                return;
            }

            // Resetting the first Count slots and then updating the list makes the callback rebind
            // every visible slot to its new key.
            for (int i = 0; i < m_KeyList.Count; i++)
            {
                m_ScrollItemList.F_ResetItem(i, true);
            }

            m_ScrollItemList.F_UpdateItemList();
        }

        /// <summary>
        /// 清除虚光
        /// </summary>
        private void ClearAllScreenRunes()
        {
            // Only views that are mapped right now are unhighlighted; views bound later read the
            // cleared list in OnInitItem.
            for (int i = 0; i < m_ScreenRuneList.Count; i++)
            {
                long id = m_ScreenRuneList[i];
                if (m_RuneItems.ContainsKey(id))
                {
                    m_RuneItems[id].F_SetSelect(false);
                }
            }
            m_ScreenRuneList.Clear();
        }

        /// <summary>
        /// 刷新虚光
        /// </summary>
        private void RefreshScreenRuneList()
        {
            // The marks are rebuilt from scratch, so runes picked one by one through
            // F_AddSceenRune are dropped unless they match a rule below.
            ClearAllScreenRunes();

            CRune cfg = null;
            Dictionary<long, CRuneDataObj> packRunes = RuneMgr.GetInstance().V_Model.V_PackRuns;
            foreach (long key in packRunes.Keys)
            {
                CRuneDataObj rune = packRunes[key];

                cfg = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(rune.V_ModelID);
                if (null != cfg)
                {
                    // Runes with q_rune_type 2 are marked whatever the quality filters say, even
                    // when no filter is active.
                    if (cfg.q_rune_type == 2)
                    {
                        if (m_RuneItems.ContainsKey(key))
                        {
                            m_RuneItems[key].F_SetSelect(true);
                        }

                        m_ScreenRuneList.Add(key);
                        continue;
                    }

                    if (m_ScreenQualityList.Count == 0)
                    {
                        //筛选符文品质列表为空 则跳过
                        continue;
                    }

                    // Any other rune is marked when its q_quality is in the filter list, e.g.
                    // filters {1, 2} mark a quality 2 rune but not a quality 3 one.
                    if (m_ScreenQualityList.Contains(cfg.q_quality))
                    {
                        if (m_RuneItems.ContainsKey(key))
                        {
                            m_RuneItems[key].F_SetSelect(true);
                        }

                        m_ScreenRuneList.Add(key);
                    }
                }
            }

        }


        /// <summary>
        /// 设置增加的经验值
        /// </summary>
        /// <param name="val"></param>
        private void SetAddExp(int val)
        {
            if (0 == val)
            {
                //为0不显示 免得绿色导致歧义
                m_AddExpLabel.text = string.Empty;
            }
            else
            {
                m_AddExpLabel.text = string.Format("+{0}", val);
            }
        }

        private void RefrehAddExpVal()
        {
            // Sums q_swallow over the marked ids that are still in the bag; ids the model no
            // longer has, or that lack a config, add nothing. For example, two marked runes worth
            // 100 and 50 show "+150".
            int count = m_ScreenRuneList.Count;
            int val = 0;
            if (count > 0)
            {
                CRune cfg = null;
                for (int i = 0; i < count; i++)
                {
                    long id = m_ScreenRuneList[i];
                    CRuneDataObj rune = RuneMgr.GetInstance().V_Model.F_GetPackRuneDateObj(id);

                    if (null != rune)
                    {
                        cfg = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(rune.V_ModelID);

                        if (null != cfg)
                        {
                            val += cfg.q_swallow;
                        }
                    }
                }
            }

            SetAddExp(val);

        }

        /// <summary>
        /// 设置增加的水晶
        /// </summary>
        /// <param name="val"></param>
        private void SetAddCrystal(int val)
        {
            if (0 == val)
            {
                //为0不显示 免得绿色导致歧义
                m_AddCrystalNumLabel.text = string.Empty;
            }
            else
            {
                m_AddCrystalNumLabel.text = string.Format("+{0}", val);
            }
        }

        private void RefrehAddCrystal()
        {
            // Same walk as the experience total but summing q_get_crystals, so both labels always
            // describe the same set of marks.
            int count = m_ScreenRuneList.Count;
            int val = 0;
            if (count > 0)
            {
                CRune cfg = null;
                for (int i = 0; i < count; i++)
                {
                    long id = m_ScreenRuneList[i];
                    CRuneDataObj rune = RuneMgr.GetInstance().V_Model.F_GetPackRuneDateObj(id);

                    if (null != rune)
                    {
                        cfg = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(rune.V_ModelID);

                        if (null != cfg)
                        {
                            val += cfg.q_get_crystals;
                        }
                    }
                }
            }

            SetAddCrystal(val);
        }

        private void RefreshCurExp()
        {
            m_CurExpLabel.text = RuneMgr.GetInstance().V_Model.V_RuneCurExp.ToString();
        }

        private void RefreshCrystalNum()
        {
            m_CrystalNumLabel.text = RuneMgr.GetInstance().V_Model.V_CrystalNum.ToString();
        }


        /// <summary>
        /// Destroys the game object of the view mapped to this id; an id with no mapped view does
        /// nothing.
        /// </summary>
        public void F_RemoveRune(long id)
        {
            if (m_RuneItems.ContainsKey(id))
            {
                UnityEngine.Object.Destroy(m_RuneItems[id].gameObject);
            }
        }

        /// <summary>
        /// 添加品质筛选
        /// </summary>
        /// <param name="quality"></param>
        public void F_AddScreenQuality(int quality)
        {
            // A repeated quality is ignored; otherwise the marks are rebuilt before the totals,
            // because the totals read m_ScreenRuneList.
            if (!m_ScreenQualityList.Contains(quality))
            {
                m_ScreenQualityList.Add(quality);

                RefreshScreenRuneList();
                RefrehAddExpVal();
                RefrehAddCrystal();
            }
        }


        public void F_ClearScreenQualityList()
        {
            // After clearing, only q_rune_type 2 runes stay marked.
            m_ScreenQualityList.Clear();

            RefreshScreenRuneList();
            RefrehAddExpVal();
            RefrehAddCrystal();
        }

        public void F_RemoveScreenQuality(int quality)
        {
            if (m_ScreenQualityList.Contains(quality))
            {
                m_ScreenQualityList.Remove(quality);

                RefreshScreenRuneList();
                RefrehAddExpVal();
                RefrehAddCrystal();
            }
        }

        /// <summary>
        /// 添加符文选择
        /// </summary>
        /// <param name="id"></param>
        public void F_AddSceenRune(long id)
        {
            // Adds one mark and re-sums without changing any view's highlight; the next quality
            // change rebuilds the marks and may drop this one.
            if (!m_ScreenRuneList.Contains(id))
            {
                m_ScreenRuneList.Add(id);

                RefrehAddExpVal();
                RefrehAddCrystal();
            }
        }

        /// <summary>
        /// 移除符文选择
        /// </summary>
        /// <param name="id"></param>
        public void F_RemoveSceenRune(long id)
        {
            // Unknown ids are ignored; otherwise the totals are recomputed without that rune.
            if (m_ScreenRuneList.Contains(id))
            {
                m_ScreenRuneList.Remove(id);

                RefrehAddExpVal();
                RefrehAddCrystal();
            }
        }

        public List<long> F_GetSceenRuneList()
        {
            // Returns m_ScreenRuneList itself, so the caller sees every later change made to the
            // marks.
            return m_ScreenRuneList;
        }

        /// <summary>
        /// Each effect is a clone of the template placed under the template's parent at the item's
        /// world position, and it destroys itself after 2 seconds.
        /// </summary>
        private void ShowSwallowItemEff(Transform trans)
        {
            //每个符文叠加个特效
            GameObject item = Instantiate(m_SwallowItemEff);

            if (null != item)
            {
                item.SetActive(true);

                item.transform.parent = m_SwallowItemEff.transform.parent;

                item.transform.position = trans.position;

                item.transform.localScale = Vector3.one;

                Destroy(item, 2f);
            }
        }

        public void F_OnRuneSwallow(List<long> lst)
        {
            // An empty list returns before the effect plays.
            if (lst.Count < 1)
            {
                return;
            }

            //特效
            m_SwallowEff.Play(true, false);

            for (int i = 0; i < lst.Count; i++)
            {
                long id = lst[i];
                if (m_RuneItems.ContainsKey(id))
                {
                    //不销毁  立即删除容器  item 会被立即回收  还會去 Update
                    //只有第一次进入背包是发生这种情况  其他时候都是可以的 
                    if (m_RuneItems[id].gameObject.activeInHierarchy)
                    {
                        ShowSwallowItemEff(m_RuneItems[id].transform);
                        m_RuneItems[id].gameObject.SetActive(false);
                    }

                    // The map entry goes now, while the key and its scroll slot stay until
                    // DelayRemove, so slot indices remain valid during the animation.
                    m_RuneItems.Remove(id);
                }
            }

            RefrehAddExpVal();
            RefrehAddCrystal();

            // Slots are removed only after 0.2 seconds so the hidden items and their effects can
            // play first.
            StartCoroutine(DelayRemove(lst));
        }

        IEnumerator DelayRemove(List<long> lst)
        {
            yield return new WaitForSeconds(0.2f);//0.2秒类似拷贝一个符文的动画时间

            for (int i = 0; i < lst.Count; i++)
            {
                long id = lst[i];
                // IndexOf gives the slot index because slots follow m_KeyList order; the slot is
                // deleted before the key so both still line up.
                if (m_KeyList.Contains(id))
                {
                    int idx = m_KeyList.IndexOf(id);
                    m_ScrollItemList.F_DelItem(idx);//这里不会被回收   因为是在list中间删除
                    m_KeyList.Remove(id);
                }

                if (m_ScreenRuneList.Contains(id))
                {
                    m_ScreenRuneList.Remove(id);
                }
            }

            // The empty mark depends on the key list, which now matches the slot count.
            if (m_KeyList.Count < 1)
            {
                m_NoneMark.SetActive(true);
            }

            m_ScrollItemList.F_UpdateItemList();
            //溶解引导
            GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.Rune_ReturnMainUI);
        }

        //////////////////////////////////////////////////////////////////////////////////////////
        // 事件处理
        //////////////////////////////////////////////////////////////////////////////////////////
        public void OnAddRune(params object[] args)
        {
            // args[0] is the bag id as a long; a null key list means the bag was empty when the
            // tab opened.
            long id = (long)args[0];
            if (null == m_KeyList)
            {
                m_KeyList = new List<long>();
            }
            // The new key is appended, so the rune shows last until the next SortItems, for
            // example when the tab is enabled again.
            if (!m_KeyList.Contains(id))
            {
                m_KeyList.Add(id);
            }
            // If a view is already mapped to this id, the rune is reported and no slot is added,
            // though the key has already been kept above.
            if (m_RuneItems.ContainsKey(id))
            {
                //数据层有问题了
                Debuger.LogError("符文背包中存在相同符文！  " + id);
                return;
            }
            m_ScrollItemList.F_AddItem(true);//添加的时候或让滚动列表UpdateItemList 这个时候会刷新所有已有的item
            // The new slot index is the new key's position in m_KeyList.
            m_ScrollItemList.F_ResetItem(m_KeyList.IndexOf(id), true);
            m_ScrollItemList.F_UpdateItemList();
            m_NoneMark.SetActive(false);
        }

        public void OnRemoveRune(params object[] args)
        {
            long id = (long)args[0];
            bool isSwallowAction = (bool)args[1];
            // args[1] flags a dissolve: that removal is skipped here so F_OnRuneSwallow can still
            // find the view and animate it.
            if (isSwallowAction)
            {
                //溶解的时候   这里会先触发 所以还需要保存一下容器  用来播放动画
                return;
            }
            if (m_RuneItems.ContainsKey(id) || (null != m_KeyList && m_KeyList.Contains(id)))
            {
                m_RuneItems.Remove(id);

                // A removed rune that was marked is unmarked, and the totals are re-summed only in
                // that case.
                if (m_ScreenRuneList.Contains(id))
                {
                    m_ScreenRuneList.Remove(id);
                    RefrehAddExpVal();
                    RefrehAddCrystal();
                }

                // The slot is deleted at the key's index before the key itself, which keeps later
                // slots matched to their keys.
                if (m_KeyList.Contains(id))
                {
                    int idx = m_KeyList.IndexOf(id);
                    //刷新display list 
                    m_ScrollItemList.F_DelItem(idx);
                    m_KeyList.Remove(id);

                    m_ScrollItemList.F_UpdateItemList();
                }
            }

            // The empty mark here follows the count of mapped views.
            if (m_RuneItems.Count < 1)
            {
                m_NoneMark.SetActive(true);
            }

        }

        private void OnCurExpChange(params object[] args)
        {
            RefreshCurExp();
        }

        private void OnCrystalNumChange(params object[] args)
        {
            RefreshCrystalNum();
        }

        /// <summary>
        /// 品质Btn按下
        /// </summary>
        /// <param name="isPress"></param>
        /// <param name="name"></param>
        public void OnQualityBtnPress(bool isPress, string name)
        {
            // The quality is the number after the last underscore in the control name, e.g.
            // "Quality_3" gives 3; a name with no number after its last underscore makes int.Parse
            // throw.
            int underIdx = name.LastIndexOf("_");
            int quality = int.Parse(name.Substring(underIdx + 1));

            if (isPress)
            {
                F_AddScreenQuality(quality);
            }
            else
            {
                F_RemoveScreenQuality(quality);
            }
        }
        /// <summary>
        /// 溶解
        /// </summary>
        public void OnSwallowBtnClick()
        {
            GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.Rune_OneKeySwallow,true);

            //发送潜界溶解请求
            List<long> lst = F_GetSceenRuneList();

            if (lst.Count > 0)
            {
                // Requests closer than one second to the previous press are not sent, but the
                // press still updates the time.
                if (Time.time - m_LastClickTime > 1f)
                {
                    RuneMgr.GetInstance().V_NetLogic.F_ReqReqSwallowRune(lst);
                }

                m_LastClickTime = Time.time;
            }
            else
            {
                // With nothing marked, system message 138008 is shown as a tip when its config
                // exists.
                CSystemmessage message = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(138008);

                if (null != message)
                {
                    object[] ps = { message.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, ps, false, true);
                }
            }
        }

        /// <summary>
        /// 合成
        /// </summary>
        public void OnCompoundRuneBtnClick()
        {
            // While the compound function is closed, system message 999030 is shown and the tab is
            // not switched.
            if (!FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.RuneCompound))
            {
                CSystemmessage message = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(999030);

                if (null != message)
                {
                    object[] ps = { message.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, ps, false, true);
                }
                return;
            }

            WinRune winRune = (WinRune)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRune);
            if (null != winRune) {
                // Switches the rune window to tab index 14.
                winRune.F_ShowIndexTab(14);
            }
        }
    }
}
