// 法印系统UI
using System;
using System.Collections.Generic;
using Core.MVC;
using Core.Panel;
using MU.Common;
using MU.Define;
using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.TalismanUI
{
    /// <summary>
    /// Tab panel bound to the shared talisman model. Model events redraw the dust label, the total
    /// score, the red dots and the pack grid. Buttons open the related windows, and the attribute
    /// button rebuilds a summed attribute text from the equipped talismans, their strengthening and
    /// their suits.
    /// </summary>
    public class PanelTalisman : Core.Panel.BaseTabPanel
    {
        #region _Field_
        [SerializeField] private UIButton m_CoordinateBtn;          // 套装集成按钮
        [SerializeField] private UIButton m_StrengthBtn;            // 强化按钮
        [SerializeField] private UIButton m_ResolveBtn;             // 分解按钮
        [SerializeField] private UIButton m_RuleBtn;                // 法印规则按钮
        [SerializeField] private UIButton m_PillBtn;                // 法诀按钮
        [SerializeField] private GameObject m_StrengthDot;          // 强化按钮红点
        [SerializeField] private GameObject m_ResolveDot;           // 分解按钮红点
        [SerializeField] private ScrollItemList m_ScrollItemList;   // ITEM表 
        [SerializeField] private GameObject m_ResolveEff;           // 分解特效

        /// <summary>
        /// InitSlot hands each entry its position in this list as its slot index, so the order here
        /// must match the model's V_TalismanSlot order.
        /// </summary>
        [SerializeField] private List<TalismanSlotItem> m_TalismanSlots = new List<TalismanSlotItem>();   // 已装备的法印表

        /// <summary>
        /// Stays null until the first UpdateSortedPackItemList. OnInitItem indexes into it, and
        /// F_UpdatePackView reads its size, so it must be built before any cell is drawn from it.
        /// It is released and nulled in OnDestroy.
        /// </summary>
        private BetterList<MU.Data.Net.Talisman> m_SortedPackIndexList = null;                       // 储存所有要显示的ITEM，已排序

        //attributes Tips
        [SerializeField] UILabel m_AddAttrsL;                       // 属性加成
        [SerializeField] UIButton m_AttributeTipBtn;                // 属性加成按钮
        [SerializeField] GameObject m_attributeAddGO;               // 属性加成显示
        [SerializeField] UIScrollView m_Scroll;              // 触摸板滑动
        /// <summary>
        /// Keyed by attribute type, holding the summed value. It is cleared and rebuilt on every
        /// RefreshTotalAttrs call, so it only reflects the last time the tip was opened.
        /// </summary>
        Dictionary<int, int> m_TotalAttrs = new Dictionary<int, int>(); 

        [SerializeField]
        private UILabel m_DustLbl;  // 可以使用的法尘

        [SerializeField]
        private UILabel m_ScoreLbl; // 法印总分

        /// <summary>
        /// Size of the sorted list before its latest refill. F_UpdatePackView uses it so that cells
        /// which held a talisman last time, but no longer do, still get reset.
        /// </summary>
        private int m_LastItemCnt = 0;
        #endregion
        #region _Function_
        /// <summary>
        /// 初始化
        /// </summary>
        protected override void Awake()
        {
            // The base Awake runs first so the panel base is set up before this view binds to the
            // model and wires its buttons.
            base.Awake();

            // Binds this view to the talisman model so the BindModel calls below receive that
            // model's events.
            Init(TalismanMgr.GetInstance().V_Model);

            // 当法尘发生变化
            BindModel(EM_TalismanEvent.TalismanDustUpdate, UpdateDust);

            // 当法印总分发生变化
            BindModel(EM_TalismanEvent.TalismanUpdateTotalScore, UpdateTotalScore);

            // 当法印ID包发生变化
            BindModel(EM_TalismanEvent.TalismanPackUpdate, F_UpdatePackView);

            // 当法印ID插槽发生变化
            BindModel(EM_TalismanEvent.TalismanSlotUpdate, UpdateStrengthDot);

            // 当法印ID分解显示
            BindModel(EM_TalismanEvent.TalismanReslove, OnResolveItems);


            // 套装集成按钮事件
            EventDelegate.Add(m_CoordinateBtn.onClick, OnClickSuitBtn);
            // 强化按钮事件
            EventDelegate.Add(m_StrengthBtn.onClick, OnClickStrengthBtn);
            // 分解按钮事件
            EventDelegate.Add(m_ResolveBtn.onClick, OnClickResolveBtn);
            // 法印规则按钮
            EventDelegate.Add(m_RuleBtn.onClick, OnClickRuleBtn);
            // 法诀的事件
            EventDelegate.Add(m_PillBtn.onClick, OnClickPillBtn);

            // This button recalculates the totals on every click rather than caching them.
            EventDelegate.Add(m_AttributeTipBtn.onClick, AttributeBtnHandler);

            // 初始化装备lock
            InitSlot();

            // 初始化背包
            m_ScrollItemList.F_Init();
            //列表每项加载事件
            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);
            // 添加背包的物品
            for (int i = 0; i < TalismanMgr.GetInstance().V_Model.V_PackMaxCnt; i++)
            {
                // Adds one blank cell per unit of pack capacity. The grid always shows
                // V_PackMaxCnt cells, and cells past the last talisman are drawn empty by
                // OnInitItem.
                m_ScrollItemList.F_AddItem(false);
            }
            // 跟新包的UI界面
            F_UpdatePackView();

            // 设置法尘
            UpdateDust();

            // 设置法印总分
            UpdateTotalScore();

            // 默认没有分解特效
            m_ResolveEff.SetActive(false);

            // Keeps the resolve setting at 3 or more. For example, a stored 1 is raised to 3,
            // while a stored 5 is left alone.
            int set = SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_RoleSettingType.TalismanResolveSetting);
            if (set < 3)
                SystemSettingMgr.GetInstance().F_SetIntSettingVal(EM_RoleSettingType.TalismanResolveSetting, 3);
        }

        /// <summary>
        /// 销毁
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Releases the pooled list and nulls it, so a later refresh on a new instance starts
            // from an empty list with m_LastItemCnt at 0.
            if (m_SortedPackIndexList != null) m_SortedPackIndexList.Release();
            m_SortedPackIndexList = null;
            // Clearing the model's new-talisman ids here means the "new" marks drawn by
            // TalismanBagItem disappear the next time the pack is shown.
            TalismanMgr.GetInstance().V_Model.V_NewTalisman.Clear();
            m_TotalAttrs.Clear();
        }

        private void OnEnable()
        {
            // While this panel is enabled, an open bag window has its pack, clear-up button and
            // gold info hidden. Nothing in this class shows them again.
            WinBag winBag = (WinBag)Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinBag);
            if (winBag != null)
            {
                winBag.F_ShowBagPack(false);
                winBag.F_ShowClearUpBtn(false);
                winBag.F_SetGoldInfoShow(false);
            }
        }

        private void OnDisable()
        {
            // Turning the effect off on disable means a half-played resolve effect does not resume
            // when the panel is shown again.
            m_ResolveEff.SetActive(false);
        }

        #region _UIUpdate_
        /// <summary>
        /// 法尘数量更新
        /// </summary>
        private void UpdateDust(params object[] args)
        {
            // The dust amount is formatted by Util.getShowStringByNum before it is shown.
            m_DustLbl.text = Util.getShowStringByNum(TalismanMgr.GetInstance().V_Model.V_Dust);
            
            // 更新法尘后清空并更新各个强化图标上的红点

            UpdateStrengthDot();
        }

        /// <summary>
        /// 法印总分更新
        /// </summary>
        private void UpdateTotalScore(params object[] args)
        {
            // The total score comes from the net logic rather than the model.
            int totalScore = TalismanMgr.GetInstance().V_NetLogic.F_GetTotalScore();
            m_ScoreLbl.text = totalScore.ToString();
        }
        #endregion

        /// <summary>
        /// 初始化装备插槽
        /// </summary>
        private void InitSlot()
        {
            // The slot index is the position in the serialized list. Each slot then draws itself
            // from the model.
            for (int i = 0; i < m_TalismanSlots.Count; ++i)
            {
                m_TalismanSlots[i].F_InitSlot(i);
            }
        }

        /// <summary>
        /// 鼠标提示属性加成
        /// </summary>
        private void AddAttrToDic(int attrKey, int attrValue)
        {
            // Sums values per attribute key, inserting the key on its first use. For example, (5,
            // 10) followed by (5, 7) leaves key 5 at 17.
            if (m_TotalAttrs.ContainsKey(attrKey))
            {
                m_TotalAttrs[attrKey] += attrValue;
            }
            else
            {
                m_TotalAttrs[attrKey] = attrValue;
            }
        }
        /// <summary>
        /// 计算各个属性值
        /// </summary>
        private void RefreshTotalAttrs()
        {
            // Totals come from three sources in turn: each equipped talisman's base attributes,
            // its strengthening bonus, and the suit bonuses for every suit that has at least one
            // equipped piece.
            m_TotalAttrs.Clear();

            int attrType = 0;
            int attrValue = 0;
            string tempStr = string.Empty;

            var talismanSlot = TalismanMgr.GetInstance().V_Model.V_TalismanSlot;

            // 先从装备上的法印计算出总和
            for (int i = 0; i < talismanSlot.Count; ++i)
            {
                var hole = talismanSlot[i];
                // Locked holes and holes with no talisman (id 0 or below) add nothing.
                if (!hole.available || hole.talisman.id <= 0)
                    continue;

                var cTalisman = MU.Manager.DBMgr.GetInstance().V_TalismanDB.F_GetTalisman(hole.talisman.itemId);
                if (cTalisman == null)
                    continue;

                // q_attribute is parsed as "type_value" pairs separated by ';'. Pieces with fewer
                // than two parts, such as an empty trailing piece, are skipped. For example,
                // "3_120;5_40" adds 120 to type 3 and 40 to type 5.
                string[] attrs = cTalisman.q_attribute.Split(';');
                for (int j = 0; j < attrs.Length; ++j)
                {
                    string[] attr = attrs[j].Split('_');
                    if (attr.Length > 1)
                    {
                        attrType = int.Parse(attr[0]);
                        attrValue = int.Parse(attr[1]);
                        AddAttrToDic(attrType, attrValue);
                    }
                }

                // 法印强化后的属性加层成
                var dicInfo = TalismanMgr.GetInstance().V_Model.F_GetNextStrengthAttrs(i, hole.level);
                // The strengthening bonus is looked up by slot index and the hole's current level,
                // then added on top of the base values.
                foreach (var info in dicInfo)
                {
                    AddAttrToDic(info.Key, info.Value);
                }
            }

            // 套装属性显示
            var equipedSuits = TalismanMgr.GetInstance().V_NetLogic.F_GetSuitsEquipedTalimansCnt();
            var cTalismanSuits = MU.Manager.DBMgr.GetInstance().V_TalismanDB.V_TalismanCoordinatesDic;

            int suitId = 0;
            MU.Data.Config.CTalismanCoordinates cTalismanSuit = null;
            foreach (var info in cTalismanSuits)
            {
                suitId = info.Key;
                cTalismanSuit = info.Value;

                // Suits with no config, or with no equipped pieces, are skipped.
                if (cTalismanSuit == null || !equipedSuits.ContainsKey(suitId) || equipedSuits[suitId] <= 0)
                    continue;

                int equipCnt = equipedSuits[suitId];
                int score = 0, lv = 0;
                // 获得所处的法印集成分数等级
                TalismanMgr.GetInstance().V_NetLogic.GetSuitScoreAndLv(cTalismanSuit, equipCnt, out score, out lv);

                // Each ';' entry of a suit's q_attribute belongs to one suit level, in the form
                // "label:type_value|type_value". q_attribute_show has one entry per level, in the
                // same order.
                var attrsArr = cTalismanSuit.q_attribute.Split(';');
                var showAttrs = cTalismanSuit.q_attribute_show.Split(';');

                // Bonuses are cumulative, so every level up to the reached lv is applied. For
                // example, with lv 2 and q_attribute "a:1_10;b:2_20|3_5", type 1 gets 10, type 2
                // gets 20 and type 3 gets 5.
                for (int i = 0; i < lv; i++)
                {
                    // 加上属性
                    if (i < attrsArr.Length)
                    {
                        var attrs = attrsArr[i].Split(':');
                        // Entries without exactly one ':' are skipped. The '|' pieces after it are
                        // parsed without a length check.
                        if (attrs.Length == 2)
                        {
                            var attr = attrs[1].Split('|');
                            for (int j = 0; j < attr.Length; ++j)
                            {
                                string[] subAttr = attr[j].Split('_');
                                attrType = int.Parse(subAttr[0]);
                                attrValue = int.Parse(subAttr[1]);
                                AddAttrToDic(attrType, attrValue);
                            }
                        }
                    }

                    // 加上百分比
                    if (i < showAttrs.Length)
                    {
                        var attr = showAttrs[i];
                        if (!string.IsNullOrEmpty(attr))
                        {
                            string[] subAttr = attr.Split('_');
                            // A show entry is used only when it has exactly three '_' parts. The
                            // middle part selects the key, 1 mapping to 72 and anything else to
                            // 73, and the last part is the value. For example, "x_1_5" adds 5 to
                            // key 72 and "x_2_8" adds 8 to key 73.
                            if (subAttr.Length == 3)
                            {
                                attrType = int.Parse(subAttr[1]);
                                attrValue = int.Parse(subAttr[2]);
                                if (attrType == 1)
                                    attrType = 72;
                                else
                                    attrType = 73;
                                AddAttrToDic(attrType, attrValue);
                            }
                        }
                    }

                }
            }
            

            // 生成字符串显示到界面
            var enumerator = m_TotalAttrs.GetEnumerator();
            string percentStr = string.Empty;
            string suitStr = string.Empty;

            // Lines are split into three buckets: keys 66–71, keys 72–73 (where the suit bonuses
            // above land), and every other key. Within each bucket, lines follow the dictionary's
            // enumeration order.
            while (enumerator.MoveNext())
            {
                attrType = enumerator.Current.Key;
                if (attrType >= 66 &&
                    attrType <= 71)//五行属性
                {
                    percentStr += UtilItem.GetTalismanAttribute(enumerator.Current.Key, enumerator.Current.Value, " [1eff00]") + "\n";
                }
                else if (attrType >= 72 &&
                    attrType <= 73)//百分比加成
                {
                    suitStr += UtilItem.GetTalismanAttribute(enumerator.Current.Key, enumerator.Current.Value, " [1eff00]") + "\n";
                }
                else
                {
                    tempStr += UtilItem.GetTalismanAttribute(enumerator.Current.Key, enumerator.Current.Value, " [1eff00]") + "\n";
                }
            }
            enumerator.Dispose();

            // The other keys come first, then 66–71, then 72–73.
            m_AddAttrsL.text = tempStr + percentStr + suitStr;
        }

        /// <summary>
        /// 鼠标按下->显示属性tips
        /// </summary>
        private void AttributeBtnHandler()
        {
            if (m_attributeAddGO != null)
            {
                // The text is rebuilt before the tip is shown. The collider is resized to the new
                // text before the scroll position is reset, so the scroll bounds match the
                // content.
                RefreshTotalAttrs();
                m_attributeAddGO.SetActive(true);
                m_AddAttrsL.ResizeCollider();
                m_Scroll.ResetPosition();
            }
        }

        /// <summary>
        /// 刷新并显示法印强化界面强化按钮的红点
        /// </summary>
        private void UpdateStrengthDot(params object[] args)
        {
            // With arguments, such as those from the TalismanSlotUpdate event, the sorted list is
            // re-fetched. With none, as from UpdateDust, only the cells are redrawn. Awake runs
            // F_UpdatePackView() before UpdateDust, so the list already exists when the
            // redraw-only path first runs.
            bool isShowDot = TalismanMgr.GetInstance().V_Model.F_ShowStrengthDot();
            m_StrengthDot.SetActive(isShowDot);

            // 如果是强化成功之后抛出的事件需要更新背包的法印界面的显示红点状态
            if (args.Length > 0)
            {
                F_UpdatePackView();
            }
            else//意味着是其他的原因调入的
            {
                F_UpdatePackView(0);//不更新缓存的法印信息
            }
        }

        /// <summary>
        /// 刷新并显示法印分解界面的红点
        /// </summary>
        private void UpdateResolveDot()
        {
            // The resolve dot is refreshed at the end of every F_UpdatePackView.
            bool isShowDot = TalismanMgr.GetInstance().V_Model.F_ShowResolveDot();
            m_ResolveDot.SetActive(isShowDot);
        }

        #region _Click_
        /// <summary>
        /// 套装集成按钮处理函数
        /// </summary>
        private void OnClickSuitBtn()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinTalismanCoordinate);
        }

        /// <summary>
        /// 强化按钮处理函数
        /// </summary>
        private void OnClickStrengthBtn()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinTalismanStrength);
        }
        /// <summary>
        /// 分解按钮处理函数
        /// </summary>
        private void OnClickResolveBtn()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinTalismanResolve);
        }
        /// <summary>
        /// 法印规则
        /// </summary>
        private void OnClickRuleBtn()
        {
            // Reuses the totem strength tip window, filled with talisman text keys and a fixed
            // size and position. The callback checks for a null view before casting.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinTotemStrengthTip, true, (view) =>
            {
				if(view != null)
				{
					MU.UI.Totem.WinTotemStrengthTip ti = view as MU.UI.Totem.WinTotemStrengthTip;
	                ti.F_Refresh(Localization.Get("design_talisman_tip2"));
		            ti.F_RefreshSizePos(22, new Vector2(518, 382), new Vector2(490, 218), Localization.Get("design_talisman_tip29"));
				}
            }, true, false, false);
        }

        /// <summary>
        /// 法诀按钮
        /// </summary>
        private void OnClickPillBtn()
        {
            //打开法决窗口
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinEudemonItemInfo, true, (view) =>
            {
                // Opens the item info window in talisman attribute mode. If the view is not that
                // window type, nothing is initialised.
                var winEudemonItem = view as MU.UI.eudemon.WinEudemonItemInfo;
                if (winEudemonItem != null)
                {
                    winEudemonItem.F_InitInfos(MU.Define.EM_AttrItemType.TalismanAttrItem);
                }
            }, true, false, false);
        }
        #endregion

        #region _Callback_
        /// <summary>
        /// 处理法印分解后的显示特效
        /// </summary>
        private void OnResolveItems(params object[] args)
        {
            // Switching the effect off and then on makes Unity re-enable it, so the effect
            // restarts even if a previous resolve effect is still active.
            m_ResolveEff.SetActive(false);
            m_ResolveEff.SetActive(true);
        }

        /// <summary>
        /// 鼠标点击某个包裹中的某个选项的回调(显示法印的tips)
        /// </summary>
        private void SelectItemCallBack(MU.Data.Net.Talisman info, int customLv)
        {
            // The strength level passed by the cell is not used here. The tip is opened in bag
            // mode with -2.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinTalismanTip, true, (view) =>
            {
                WinTalismanTip tip = view as WinTalismanTip;
                if (tip != null)
                {
                    tip.F_Refreh(info, EM_TalismanTipType.InBag, -2);
                }
            }, true, false, false);
        }
        /// <summary>
        /// 当添加一个新的Item以后该回调会被调用，我们在这里设置Item的数据即可
        /// </summary>
        /// <param name="Obj">Item预设体</param>
        /// <param name="iIndex">索引</param>
        private void OnInitItem(GameObject Obj, int iIndex)
        {
            var bagItem = Obj.GetComponent<TalismanBagItem>();

            // Cells at or beyond the sorted list size are drawn empty and keep no new click
            // callback.
            if (iIndex < m_SortedPackIndexList.size)
            {
                bagItem.SelectCallBack = SelectItemCallBack;
                bagItem.F_Init(m_SortedPackIndexList[iIndex]);
            }
            else
            {
                bagItem.F_Init(null);
            }
        }
        #endregion
        /// <summary>
        /// 更新已经排序好的ITEM列表
        /// </summary>
        private void UpdateSortedPackItemList()
        {
            // On the first call the list is created and the previous count is 0. After that, the
            // old size is saved before the model refills the same list.
            if (m_SortedPackIndexList == null)
            {
                m_SortedPackIndexList = new BetterList<MU.Data.Net.Talisman>();
                m_LastItemCnt = 0;
            }
            else
            {
                m_LastItemCnt = m_SortedPackIndexList.size;
            }
            //获得最新法印列表
            TalismanMgr.GetInstance().V_Model.F_GetSortedPackItemList(m_SortedPackIndexList);         
        }

        /// <summary>
        /// 刷新法印的显示,argl[0]是否刷新缓存,需要传参argl[0] = 0
        /// </summary>
        public void F_UpdatePackView(params object[] argl)
        {
            //什么参数都不传表示这个时候要刷新缓存的法印列表
            if (argl.Length == 0)
            {
                // Only an empty argument list re-fetches from the model. With any argument,
                // m_LastItemCnt and the list keep their values from the last fetch.
                UpdateSortedPackItemList();
            }
            
            //以较长的列表长度为依据更新法印列表
            int cnt = m_LastItemCnt > m_SortedPackIndexList.size ? m_LastItemCnt : m_SortedPackIndexList.size;
            // Resets as many cells as the larger of the old and new counts. For example, going
            // from 12 talismans to 9 resets cells 0–11, so cells 9–11 redraw as empty.
            for (int i = 0; i < cnt; ++i)
            {
                m_ScrollItemList.F_ResetItem(i);
            }
            // The resolve dot is refreshed only after the cells have been rebuilt.
            m_ScrollItemList.F_UpdateItemList();
            
            //最后才更新法印红点
            UpdateResolveDot();
        }
        #endregion
    }// End PanelTalisman
}// End MU.UI.TalismanUI namespace

/// <summary>
/// GUI Event Script. 
/// Receives all UI events, including KEY_UP/KEY_DOWN events,
/// which NGUI doesn't give us otherwise.
/// </summary>
public class ReceiveAllEventScript : BaseMonoBehaviour
{
    /// <summary>
    /// The press, click and drag delegates take no arguments, so the press state and drag delta are
    /// not passed on.
    /// </summary>
    public VoidDelegate onPress;

    public VoidDelegate onClick;

    public VoidDelegate onDrag;


    protected override void Awake()
    {
        base.Awake();
        // NGUI's UICamera holds a single generic event handler, so the most recent Awake of this
        // script takes it over.
        UICamera.genericEventHandler = gameObject;
    }

    void OnDestroy()
    {
        // Resets the global handler to null on destroy, whichever object holds it at that moment.
        UICamera.genericEventHandler = null;
    }

    void OnPress(bool pressed)
    {
        if (onPress != null)
            onPress();
    }

    void OnClick()
    {
        if (onClick != null)
            onClick();
    }

    void OnDrag(Vector2 delta)
    {
        if (onDrag != null)
            onDrag();
    }
}//End ReceiveAllEventScript
