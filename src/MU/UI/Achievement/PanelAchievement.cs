/*
 * Builds and drives the achievement panel: a collapsible tree of chapter and section nodes, plus a
 * right-hand area that shows either a pooled list of achievement views for the selected node or,
 * for the chapter with part 0, a list of achievement-point items with overall and per-type
 * progress bars. InitTree reads every achievement config once. It splits each q_pos into a chapter
 * and an optional section, and from that fills the tree, m_TypeCounts and m_TypeIds. Node clicks
 * come back through F_OnClickParentNode and F_OnClickChildNode, which decide which list is filled.
 * Model events re-run the refresh methods. Both item lists are ordered by renaming their
 * GameObjects to numbers that CustomSort compares.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MU.Define;
using MU.Manager;
using MU.Data.Config;

namespace MU.UI.Achievement
{
    /// <summary>
    /// 成就面板类
    /// </summary>
    public class PanelAchievement : Core.Panel.BaseTabPanel
    {
        // 所有树型节点的滚动容器
        [SerializeField] private UIScrollView m_ScrollView = null;
        // 所有树型节点的 Table 容器
        [SerializeField] private UITable m_Table = null;
        // 章节预制体
        [SerializeField] private GameObject m_ParentItemPrefab = null;
        // 小节预制体
        [SerializeField] private GameObject m_ChildItemPrefab = null;
        // 类型成就节点
        [SerializeField] private GameObject m_TypeGos = null;
        // 总成就节点
        [SerializeField] private GameObject m_AllInfoGos = null;
        // 类型成就的滚动容器
        [SerializeField] private UIScrollView m_TypeScrollview = null;
        // 类型成就的排序容器
        [SerializeField] private UIGrid m_TypeGrid = null;
        // 类型成就的子预制体
        [SerializeField] private GameObject m_TypeItemPrefab = null;
        // 总成就条
        [SerializeField] private UISlider m_TotalSlider = null;
        // 总成就条的显示文本
        [SerializeField] private UILabel m_TotalLabel = null;
        // 成就点条的子预制体
        [SerializeField] private GameObject m_LastItemPrefab = null;
        // 总成就节点的滚动容器
        [SerializeField] private UIScrollView m_LastScrollView = null;
        // 总成就节点排序容器
        [SerializeField] private UIGrid m_LastGrid = null;
        // 所有成就条
        [SerializeField] private List<AchieveSliderParams> m_Sliders = new List<AchieveSliderParams>();
        // 选中的父亲节点
        private AchieveParentNode m_SelectParentNode = null;
        // 选中的孩子节点
        private AchieveChildNode m_SelectChildNode = null;
        // 父成就列表
        protected List<AchieveParentNode> m_ParentNodeList = new List<AchieveParentNode>();
        // 类型成就子节点的列表
        private List<AchieveItemView> m_TypeItemList = new List<AchieveItemView>();
        // 类型成就数量的字典（类型->该类型成就的数量）
        Dictionary<int, int> m_TypeCounts = new Dictionary<int, int>();
        // 类型成就的字典（类型->该类型成就的ids）
        Dictionary<int, List<int>> m_TypeIds = new Dictionary<int, List<int>>();
        // 总成就点节点列表
        private List<AchieveItemView> m_LastItemList = new List<AchieveItemView>();
        
        // 默认选中成就的id
        private int m_DefaultSelectId = -1;
	
        // 构造函数
        public PanelAchievement() {}

        // 唤醒回调
        protected override void Awake()
        {
            base.Awake();
            // The info request is sent as soon as the panel wakes. Start still fills the view
            // directly from the model by calling OnAchieveInfos itself, so it does not wait for an
            // event.
            MU.Scence.Battle.AchievementMgr.GetInstance().V_NetLogic.F_ReqAchievementInfos();
        }

        // 开始回调
        void Start()
        {
            // 设置自定义排序回调
            m_TypeGrid.onCustomSort = new Comparison<Transform>(this.CustomSort);
            // Item names are set to numeric strings by the refresh and sort methods, so both grids
            // must compare them as numbers; setting this before any Reposition call keeps the
            // first layout ordered.
            m_LastGrid.onCustomSort = new Comparison<Transform>(this.CustomSort);
            
            // 初始化model
            Init(MU.Scence.Battle.AchievementMgr.GetInstance().V_Model);
            
            // 绑定成就基础信息
            BindModel(EM_AchieveEventType.AchieveTypeInfo, this.OnAchieveInfos);
            // 绑定获得成就奖励的事件
            BindModel(EM_AchieveEventType.GetReward,   this.OnGetAchieveResult);
            
            // 初始化树
            InitTree();
            // 调用显示回调
            OnAchieveInfos();
            
            // 设置默认选中
            WinAchievement win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinAchievements) as WinAchievement;
            // When the achievement window is open, its V_DefaultSelectId replaces the initial -1;
            // that property falls back to the window's tab value when no positive id was set.
            if (null != win) m_DefaultSelectId = win.V_DefaultSelectId;
            // This must run after InitTree, because selection works by clicking the parent nodes
            // that InitTree created.
            F_SetDefaultSelect(m_DefaultSelectId);
        }
        
        // 自定义排序回调（以名字作为排序字符串）
        private int CustomSort(Transform a, Transform b)
        {
            // Names are compared as integers, not strings: "2" and "10" give 2 < 10, so "2" comes
            // first, whereas an ordinal string compare would put "10" first. A non-numeric name
            // makes int.Parse throw.
            int aNumber = int.Parse(a.name);
            int bNumber = int.Parse(b.name);
            return aNumber.CompareTo(bNumber);
        }

        // 初始化成就树结构
        private void InitTree()
        {
            Dictionary<int, CAchieve> achieveConfigDB = DBMgr.GetInstance().V_AchieveConfigDB.F_GetAllAchieveInfos();
            // With no configs no node is built at all, not even the part 0 node, so
            // m_ParentNodeList stays empty and the default selection has nothing to click.
            if (achieveConfigDB.Count < 1) return;
            // 成就各个部分记录ID
            Dictionary<int, List<int>> parents = new Dictionary<int, List<int>>();
            // 成就名字字符串缓存
            Dictionary<int, string> parentNames = new Dictionary<int, string>();
            // 成就小节记录ID
            Dictionary<int, Dictionary<int, List<int>>> children = new Dictionary<int, Dictionary<int, List<int>>>();
            // 成就小节名字字符串缓存
            Dictionary<int, Dictionary<int, string>> childNames = new Dictionary<int, Dictionary<int, string>>();
            
            foreach (int key in achieveConfigDB.Keys)
            {
                CAchieve cfg = achieveConfigDB[key];
                // q_pos holds the chapter and optional section joined by '_': "3" is chapter 3
                // with no section, and "3_2" is section 2 inside chapter 3.
                string[] typeInfos = cfg.q_pos.Split('_');
                int L = typeInfos.Length;
                if (typeInfos.Length < 1) continue;
                
                // 取得类型（这里类型指的是章节部分）
                int type = int.Parse(typeInfos[0]);
                
                // 记录成就数量
                if (!m_TypeCounts.ContainsKey(type))
                    m_TypeCounts[type] = 0;
                // This adds the config's q_reward_num, so the value per chapter is a total of
                // achievement points, not a number of achievements; RefreshAllAcieveInfos uses it
                // as the denominator of each progress bar.
                m_TypeCounts[type] += cfg.q_reward_num;
                
                // 记录成就Id
                if (!m_TypeIds.ContainsKey(type))
                    m_TypeIds[type] = new List<int>();
                // Every config id goes into its chapter's list whatever its depth; this list is
                // used only for the per-chapter completed-points sum.
                m_TypeIds[type].Add(key);

                // Two-level entries are grouped per chapter and section and become child nodes.
                // One-level entries attach directly to the chapter node. A chapter can receive
                // both kinds.
                if (L > 1) // 两层
                {
                    // 取得类型（这里类型指的是小节部分）
                    int type2 = int.Parse(typeInfos[1]);
                    
                    // 记录小节键
                    if (!children.ContainsKey(type))
                        children[type] = new Dictionary<int, List<int>>();
                    if (!children[type].ContainsKey(type2))
                        children[type][type2] = new List<int>();
                    List<int> cLst = children[type][type2];
                    cLst.Add(key);
                    
                    // 记录章节名语言包字符串
                    if (!parentNames.ContainsKey(type))
                    {
                        // The chapter name and section name are taken from the first config met
                        // for that key, so later configs with other q_first_name or q_second_name
                        // values do not change them.
                        parentNames[type] = cfg.q_first_name;
                    }
                    
                    // 记录小节名语言包字符串
                    if (!childNames.ContainsKey(type))
                    {
                        childNames[type] = new Dictionary<int, string>();
                    }
                    if (!childNames[type].ContainsKey(type2))
                    {
                        childNames[type][type2] = cfg.q_second_name;
                    }
                }
                else // 仅仅一层
                {
                    // These ids become the parent node's own list, which makes RefreshAllDot judge
                    // that chapter by its own ids rather than by its children.
                    if (!parents.ContainsKey(type))
                        parents[type] = new List<int>();
                    List<int> pLst = parents[type];
                    pLst.Add(key);
                    
                    // 记录章节语言包字符串
                    if (!parentNames.ContainsKey(type))
                    {
                        parentNames[type] = cfg.q_first_name;
                    }
                }
            }
            
            // The part 0 node, the achievement-point view, is always created here, even if no
            // config names chapter 0; if one does, its q_first_name is replaced by the localized
            // string.
            parentNames[0] = Localization.Get("Achieve_ParentNode0");
            List<int> allKeys = new List<int>(parentNames.Keys);
            // Sorting the keys orders the chapter nodes by number, so the part 0 node is created
            // first and becomes m_ParentNodeList[0].
            allKeys.Sort();// 排序得到正确序列，值为 0 的一定在最前面
            for (int i = 0; i < allKeys.Count; i++)
            {
                int key = allKeys[i];
                // 创建父元素
                GameObject go = GameObject.Instantiate(m_ParentItemPrefab);
                if (null != go)
                {
                    go.SetActive(true);
                    // Chapter nodes are parented under the table, and the m_Table.Reposition call
                    // at the end lays them out in creation order.
                    go.transform.parent = m_Table.transform;
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = Vector3.zero;
                    // 获取父元素指针
                    AchieveParentNode parent = go.GetComponent<AchieveParentNode>();
                    if (null != parent)
                    {
                        parent.F_SetName(parentNames[key]);
                        parent.F_SetPart(key);
                        parent.F_SetParent(this);
                        // 记录到数组中
                        m_ParentNodeList.Add(parent);
                        
                        // Only chapters that have one-level configs get a type-id list; a chapter
                        // with only sections keeps whatever the node holds by default.
                        if (parents.ContainsKey(key))
                        {
                            parent.F_SetTypeIds(parents[key]);
                        }
                        
                        // 创建子内容
                        if (childNames.ContainsKey(key) && children.ContainsKey(key))
                        {
                            // Child nodes are created only for chapters that have two-level
                            // entries, in the order in which the childNames dictionary enumerates
                            // its section keys.
                            foreach (int childIdx in childNames[key].Keys)
                            {
                                // 创建子元素
                                GameObject child = GameObject.Instantiate(m_ChildItemPrefab);
                                if (null != child)
                                {
                                    child.SetActive(true);
                                    // 获取子元素指针
                                    AchieveChildNode childComponent = child.GetComponent<AchieveChildNode>();
                                    if (null != childComponent)
                                    {
                                        childComponent.V_Idx = childIdx;
                                        // The child is not placed in the hierarchy here;
                                        // F_AddChild hands it to the parent node, which owns its
                                        // placement and expansion.
                                        childComponent.F_SetParent(this);
                                        
                                        // 收集成就
                                        if (children[key].ContainsKey(childIdx))
                                        {
                                            // The ids here are only those configs whose q_pos
                                            // names both this chapter and this section.
                                            childComponent.F_SetTypeIds(children[key][childIdx]);
                                        }
                                        
                                        // 存储名字
                                        childComponent.F_SetName(childNames[key][childIdx]);
                                        
                                        // 添加孩子节点
                                        parent.F_AddChild(childComponent);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // 刷新树结构
            m_Table.Reposition();
        }

        // 设置默认选择的成就
        public void F_SetDefaultSelect( int id )
        {
            m_DefaultSelectId = id;
            // A positive id selects the chapter from that achievement's q_pos, and its section too
            // when there is one; zero or negative ids select the first node instead.
            if (m_DefaultSelectId > 0)
            {
                CAchieve cfg = DBMgr.GetInstance().V_AchieveConfigDB.F_GetAchieveInfo(m_DefaultSelectId);
                if (null != cfg && !string.IsNullOrEmpty(cfg.q_pos))
                {
                    string[] typeInfos = cfg.q_pos.Split('_');
                    int L = typeInfos.Length;
                    if (typeInfos.Length > 0)
                    {
                        int type = int.Parse(typeInfos[0]);
                        AchieveParentNode parent = null;
                        // After the loop, parent is the node that matched when the loop broke; for
                        // q_pos "3_2" the chapter-3 node is clicked, then section 2 is selected in
                        // it.
                        for (int i = 0; i < m_ParentNodeList.Count; i++)
                        {
                            parent = m_ParentNodeList[i];
                            if (parent.F_GetPart() == type)
                            {
                                parent.OnClickBtn();
                                break;
                            }
                        }
                        if (L > 1)
                        {
                            int type2 = int.Parse(typeInfos[1]);
                            if (null != parent)
                            {
                                parent.F_SetChildSelect(type2);
                            }
                        }
                    }
                }
            }
            else 
            {
                if (m_ParentNodeList.Count > 0)
                {
                    // Because keys were sorted and 0 is always added, the first node is the part 0
                    // achievement-point view.
                    m_ParentNodeList[0].OnClickBtn();
                }
            }
        }
        
        // 隐藏所有类型成就项
        void HideAllTypeAchieveItems()
        {
            for( int i = 0; i < m_TypeItemList.Count; i++ )
            {
                m_TypeItemList[i].gameObject.SetActive(false);
            }
        }

        // 刷新类型成就的所有数据
        void RefreshAchieveItems( List<int> lst )
        {
            // A null list returns before hiding, so the previously shown items stay visible.
            if( null == lst ) return;
            
            // 隐藏所有类型成就子节点
            HideAllTypeAchieveItems();
            
            // 刷新数据
            for( int i=0;i<lst.Count;i++)
            {
                int id = lst[i];
                // Views are pooled by index: slot i is reused when it exists, and a new one is
                // instantiated and appended otherwise. Slots past lst.Count stay hidden from the
                // call above.
                if( i < m_TypeItemList.Count)
                {
                    AchieveItemView view = m_TypeItemList[i];
                    view.gameObject.SetActive(true);
                    view.F_Refresh(id);
                    view.F_RefreshData();
                    // The name is reset to the plain index so RefreshSort can assign its band
                    // number; a view whose data is missing keeps this name and sorts with the
                    // front band.
                    view.gameObject.name = i.ToString();
                }
                else
                {
                    GameObject go = GameObject.Instantiate(m_TypeItemPrefab);
                    if( null != go)
                    {
                        go.SetActive(true);
                        go.transform.parent = m_TypeGrid.transform;
                        go.transform.localScale = Vector3.one;
                        go.transform.localPosition = Vector3.zero;
                        AchieveItemView view = go.GetComponent<AchieveItemView>();
                        if( null != view)
                        {
                            view.F_Refresh(id);
                            view.F_RefreshData();
                            view.gameObject.name = i.ToString();
                            // A view is added to the pool only when the prefab has an
                            // AchieveItemView. Without one, the instance stays under the grid and
                            // a later call instantiates again for that index.
                            m_TypeItemList.Add(view);
                        }
                    }
                }
            }
            
            // 刷新排序
            RefreshSort();
        }

        // 隐藏所有成就点成就项
        void HideAllLastAchieveItems()
        {
            for (int i = 0; i < m_LastItemList.Count; i++)
            {
                m_LastItemList[i].gameObject.SetActive(false);
            }
        }
        
        // 刷新成就点成就的所有数据
        void RefreshLastAchieveItems( List<int> lst )
        {
            // 隐藏所有成就点成就子节点
            HideAllLastAchieveItems();
            
            // Unlike RefreshAchieveItems, hiding comes before the null or empty check, so an empty
            // chapter clears the points list.
            if (null == lst || lst.Count < 1) return;
            
            // 刷新数据
            for( int i=0;i<lst.Count;i++)
            {
                int id = lst[i];
                if( i < m_LastItemList.Count)
                {
                    m_LastItemList[i].gameObject.SetActive(true);
                    // The point-type flag is set before F_Refresh on both paths, so the view
                    // refreshes in point mode.
                    m_LastItemList[i].V_IsAchievePointType = true;
                    m_LastItemList[i].F_Refresh(id);
                    m_LastItemList[i].gameObject.name = i.ToString();
                }
                else
                {
                    GameObject go = GameObject.Instantiate(m_LastItemPrefab);
                    if( null != go)
                    {
                        go.SetActive(true);
                        go.transform.parent = m_LastGrid.transform;
                        go.transform.localScale = Vector3.one;
                        go.transform.localPosition = Vector3.zero;
                        AchieveItemView view = go.GetComponent<AchieveItemView>();
                        if( null != view)
                        {
                            view.gameObject.name = i.ToString();
                            view.V_IsAchievePointType = true;
                            view.F_Refresh(id);
                            m_LastItemList.Add(view);
                        }
                    }
                }
            }

            // 刷新列表显示
            m_LastGrid.Reposition();
            // ResetPosition scrolls the list back to its start after the layout changes.
            m_LastScrollView.ResetPosition();
        }

        // 刷新成就点成就的排序
        void SortLastAchieveItems()
        {
            // The points list is only re-sorted while the part 0 view is shown;
            // F_OnClickParentNode calls this again when that view is activated.
            if (!m_AllInfoGos.activeInHierarchy) return;
            
            int L = m_LastItemList.Count;
            if ( L > 1 )
            {
                for (int i = 0; i < L; i++)
                {
                    if (m_LastItemList[i].gameObject.activeSelf)
                    {
                        int id = m_LastItemList[i].F_GetAchieveId();

                        // 取得对应的成就数据，进行排序处理
                        CAchieveData aData = MU.Scence.Battle.AchievementMgr.GetInstance().V_Model.F_GetAchieveData(id);
                        if( null != aData )
                        {
                            if( aData.V_Complete )
                            {
                                if( !aData.V_HasGet )
                                {
                                    // Names place items in bands: completed and unclaimed keep i,
                                    // incomplete get 1000+i, claimed get 2000+i. For items 0
                                    // claimed, 1 unclaimed and 2 incomplete, the names become
                                    // "2000", "1", "1002", so the order is 1, 2, 0. The bands stay
                                    // apart while there are fewer than 1000 items.
                                    m_LastItemList[i].gameObject.name = i.ToString();  // 已经达成，没有领取的，排在最前
                                }
                                else
                                {
                                    m_LastItemList[i].gameObject.name = (2000+i).ToString();  // 已经达成，但是已经领取的，排在最后
                                }
                            }
                            else
                            {
                                m_LastItemList[i].gameObject.name = (1000+i).ToString();  // 未达成的，排在中间
                            }
                        }
                    }
                }

                // 刷新显示排序
                m_LastGrid.Reposition();
                m_LastScrollView.ResetPosition();
            }
        }
        
        // 刷新所有成就统计信息
        void RefreshAllAcieveInfos()
        {
            // 计算总数量
            int sum = 0;
            // The total is the sum of reward points over all chapters; for m_TypeCounts {1:30,
            // 2:20}, sum is 50, and a model total of 15 gives a slider value of 0.3 and the label
            // "15/50".
            foreach( int v in m_TypeCounts.Values )
            {
                sum += v;
            }
            
            // 计算总的完成数量
            int tol = MU.Scence.Battle.AchievementMgr.GetInstance().V_Model.V_TotalPoints;
            
            // 设置总数量状态
            m_TotalSlider.value = tol / (float)sum;
            m_TotalLabel.text = string.Format("{0}/{1}",tol,sum);
            
            // 计算每个类型已经完成的值
            Dictionary<int, int> bot = new Dictionary<int, int>();
            // For each chapter, bot collects the q_reward_num of its completed achievements,
            // whether or not they have been claimed.
            foreach( int key in m_TypeIds.Keys )
            {
                if (!bot.ContainsKey(key))
                    bot[key] = 0;
                for (int i = 0; i < m_TypeIds[key].Count; i++)
                {
                    int id = m_TypeIds[key][i];
                    
                    // 取得对应的成就数据，累加已经完成成就的成就点
                    CAchieveData aData = MU.Scence.Battle.AchievementMgr.GetInstance().V_Model.F_GetAchieveData(id);
                    if( null != aData && aData.V_Complete )
                    {
                        // 取得对应的成就静态配置，取得成就点
                        CAchieve cfg = DBMgr.GetInstance().V_AchieveConfigDB.F_GetAchieveInfo(id);
                        if( null != cfg)
                        {
                            bot[key] += cfg.q_reward_num;  // 完成数量为对应静态配置的成就点的累加
                        }
                    }
                }
            }

            // 刷新各个类型成就的显示
            for (int i = 0; i < m_Sliders.Count; i++)
            {
                // Each configured slider names the chapter it shows; sliders whose type has no
                // configs are left as they are.
                int key = m_Sliders[i].m_Type;
                if (m_TypeCounts.ContainsKey(key))
                {
                    int all = m_TypeCounts[key];
                    int can = 0;
                    if( bot.ContainsKey(key))
                        can = bot[key];
                    // For example, 12 completed points out of 40 in the chapter gives 0.3 and
                    // "12/40".
                    m_Sliders[i].m_Slider.value = can / (float)all;
                    m_Sliders[i].m_SliderLabel.text = string.Format("{0}/{1}",can,all);
                }
            }

            // 刷新成就点成就的显示
            if( m_LastItemList.Count > 0)
            {
                for (int i = 0; i < m_LastItemList.Count; i++)
                {
                    // Point items are re-read from the model before sorting, because the sort
                    // reads the same completion and claim flags.
                    m_LastItemList[i].F_RefreshData();
                }
                SortLastAchieveItems();
            }
        }

        // 刷新成就名字状态
        void RefreshName()
        {
            for( int i=0;i<m_ParentNodeList.Count;i++)
            {
                AchieveParentNode pNode = m_ParentNodeList[i];
                
                Dictionary<int,AchieveChildNode> children = pNode.F_GetAllChild();
                foreach( AchieveChildNode cNode in children.Values )
                {
                    // Only section names are refreshed here; chapter nodes are not asked to
                    // refresh their names.
                    cNode.F_RefreshNameTxt();
                }
            }
        }

        // 刷新红点状态
        void RefreshAllDot()
        {
            List<int> ids = null;
            for( int i=0;i<m_ParentNodeList.Count;i++)
            {
                AchieveParentNode pNode = m_ParentNodeList[i];
                // A chapter with its own id list is judged only on those ids, and its child nodes
                // are not updated in this branch.
                ids = pNode.F_GetTypeIds();
                if( null != ids && ids.Count > 0)
                {
                    bool dot = false;
                    for( int j=0;j<ids.Count;j++)
                    {
                        int id = ids[j];
                        CAchieveData aData = MU.Scence.Battle.AchievementMgr.GetInstance().V_Model.F_GetAchieveData(id);
                        // A dot means at least one achievement is completed but its reward is not
                        // yet claimed; the search stops at the first one.
                        if (null != aData && aData.V_Complete && !aData.V_HasGet)
                        {
                            dot = true;
                            break;
                        }
                    }
                    pNode.F_ShowDot(dot);
                }
                else
                {
                    // A chapter without its own ids takes its dot from its sections: each child
                    // shows its own dot, and the parent shows one if any child has one.
                    Dictionary<int,AchieveChildNode> children = pNode.F_GetAllChild();
                    bool ParentDot = false;
                    foreach( AchieveChildNode cNode in children.Values )
                    {
                        ids = cNode.F_GetTypeIds();
                        bool dot = false;
                        if (null != ids)
                        {
                            for (int j = 0; j < ids.Count; j++)
                            {
                                int id = ids[j];
                                CAchieveData aData = MU.Scence.Battle.AchievementMgr.GetInstance().V_Model.F_GetAchieveData(id);
                                if (null != aData && aData.V_Complete && !aData.V_HasGet)
                                {
                                    dot = true;
                                    ParentDot = true;
                                    break;
                                }
                            }
                        }
                        cNode.F_ShowDot( dot );
                    }
                    pNode.F_ShowDot(ParentDot);
                }
            }
        }
        
        // 刷新成就类型项的排序状态
        void RefreshSort()
        {
            // With zero or one pooled view nothing is renamed or repositioned. Hidden views keep
            // their old names and are skipped.
            int L = m_TypeItemList.Count;
            if ( L > 1 )
            {
                for (int i = 0; i < L; i++)
                {
                    if (m_TypeItemList[i].gameObject.activeSelf)
                    {
                        int id = m_TypeItemList[i].F_GetAchieveId();

                        // 取得对应的成就数据，进行排序处理
                        CAchieveData aData = MU.Scence.Battle.AchievementMgr.GetInstance().V_Model.F_GetAchieveData(id);
                        if( null != aData )
                        {
                            if( aData.V_Complete )
                            {
                                if( !aData.V_HasGet )
                                {
                                    // Same banding as SortLastAchieveItems: unclaimed completed
                                    // get i, incomplete get 1000+i, claimed get 2000+i, so
                                    // claimable items come first.
                                    m_TypeItemList[i].gameObject.name = i.ToString();  // 已经达成，没有领取的，排在最前
                                }
                                else
                                {
                                    m_TypeItemList[i].gameObject.name = (2000+i).ToString();  // 已经达成，但是已经领取的，排在最后
                                }
                            }
                            else
                            {
                                m_TypeItemList[i].gameObject.name = (1000+i).ToString();  // 未达成的，排在中间
                            }
                        }
                    }
                }

                // 刷新显示排序
                m_TypeGrid.Reposition();
                // After re-sorting, the type list is scrolled back to its start.
                m_TypeScrollview.ResetPosition();
            }
        }

        // 成就信息回调
        void OnAchieveInfos( params System.Object[] args )
        {
            // 刷新成就点统计信息
            RefreshAllAcieveInfos();
            
            // 刷新红点信息
            RefreshAllDot();
            
            // 刷新属性状态
            RefreshName();
            
            // 刷新类型成就数据
            if ( m_TypeItemList.Count > 0 )
            {
                // The pooled views are refreshed from the model in place, without changing which
                // ids they show, then re-sorted because completion may have changed.
                for( int i=0;i<m_TypeItemList.Count;i++ )
                {
                    m_TypeItemList[i].F_RefreshData();
                }
                // 刷新排序
                RefreshSort();
            }
        }
        
        // 获得成就奖励回调
        void OnGetAchieveResult( params System.Object[] args )
        {
            // The event is expected to carry the rewarded achievement id, boxed as an int, in
            // args[0]; with no arguments nothing is refreshed.
            if (args.Length > 0)
            {
                int id = (int) args[0];
                // Only the list that is currently shown is searched, and only the first view with
                // that id is refreshed before the list is re-sorted.
                if( m_AllInfoGos.activeInHierarchy)
                {
                    for( int i=0;i<m_LastItemList.Count;i++)
                    {
                        if (m_LastItemList[i].F_GetAchieveId() == id)
                        {
                            m_LastItemList[i].F_RefreshData();
                            break;
                        }
                    }
                    SortLastAchieveItems();
                }
                else
                {
                    for (int i = 0; i < m_TypeItemList.Count; i++)
                    {
                        if (m_TypeItemList[i].F_GetAchieveId() == id)
                        {
                            m_TypeItemList[i].F_RefreshData();
                            break;
                        }
                    }
                    RefreshSort();
                }
                
                // Claiming clears a dot, so the dots are recomputed for the whole tree.
                RefreshAllDot();
            }
        }
        
        // 响应父亲节点点击回调
        public void F_OnClickParentNode( AchieveParentNode node, bool val)
        {
            // A false val skips selection, but the table and scroll view below are still re-laid
            // out.
            if( val )
            {
                // 选中非本节点
                if (m_SelectParentNode != node)
                {
                    // Switching chapters deselects the old chapter and also drops any selected
                    // section, so a section from another chapter never stays highlighted.
                    if (null != m_SelectParentNode) m_SelectParentNode.F_SetSelect(false);

                    m_SelectParentNode = node;
                    if (null != m_SelectChildNode) m_SelectChildNode.F_SetSelect(false);
                    m_SelectChildNode = null;
                    // Part 0 switches the right side to the achievement-point view and fills it
                    // from the chapter's ids; every other chapter shows the type list.
                    if (m_SelectParentNode.F_GetPart() == 0)
                    {
                        // 显示成就点
                        m_TypeGos.SetActive(false);
                        m_AllInfoGos.SetActive(true);
                        // A null or empty list leaves the points list empty, and the sort call
                        // below renames and re-lays out the items just shown.
                        RefreshLastAchieveItems( m_SelectParentNode.F_GetTypeIds() );
                        SortLastAchieveItems();
                    }
                    else
                    {
                        // 显示其他成就
                        m_TypeGos.SetActive(true);
                        // The type list is refilled only when the chapter has its own ids;
                        // otherwise it keeps its previous content until a section is clicked.
                        m_AllInfoGos.SetActive(false);
                        
                        // 刷新成就列表
                        if( null != m_SelectParentNode.F_GetTypeIds() )
                            RefreshAchieveItems(m_SelectParentNode.F_GetTypeIds());
                    }
                }
                // 选中本节点
                else
                {
                    // 切换展开状态
                    if (null != m_SelectParentNode)
                        m_SelectParentNode.F_SwitchExpand();
                }
            }
            
            // 刷新table的排序
            m_Table.Reposition();
            // 刷新滚动容器
            m_ScrollView.UpdateScrollbars();
            // After expansion changes the table height, the scrollbars are updated and the view is
            // pulled back inside its bounds.
            m_ScrollView.RestrictWithinBounds(false,false,true);
        }
        
        // 响应子节点点击回调
        public void F_OnClickChildNode( AchieveChildNode node, bool val )
        {
            // Clicking the already selected section does nothing; a different section deselects
            // the previous one and refills the type list from its ids when it has any.
            if (val)
            {
                // 选中非本节点
                if (m_SelectChildNode != node)
                {
                    if (null != m_SelectChildNode)
                        m_SelectChildNode.F_SetSelect(false);

                    m_SelectChildNode = node;
                    if( null != m_SelectChildNode.F_GetTypeIds() )
                        RefreshAchieveItems(m_SelectChildNode.F_GetTypeIds());
                }
            }
        }
    }
}
