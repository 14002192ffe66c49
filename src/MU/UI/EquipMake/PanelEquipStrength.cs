/*
 * Runs an NGUI panel that lists the player's worn equipment eligible for strengthening and raises
 * the selected item's strengthening level by spending the listed materials and cash. Selecting an
 * item (F_SetSelectItem, then F_Refresh) rebuilds the level labels, icons, cost slots and a bless
 * progress bar. Holding the button or turning on the auto toggle starts a repeating TimerHeap
 * callback that predicts progress locally and batches its ticks into one F_ReqStrengItem request.
 * While a request is pending, m_IsWait blocks further ticks until the server-confirmed item
 * arrives through F_RefreshCurItem, which re-reads the item and lets Update animate the slider.
 * The timer id and the Invoke-scheduled _DelayOnTimer are shared by every handler, so each start
 * or stop path clears both first.
 */
using UnityEngine;
using System.Collections;
using MU;
using MU.Bag;
using MU.Manager;
using MU.Scence.Battle;
using System.Collections.Generic;
using Core.Panel;
using Core.Timer;
using System;

namespace MU.UI.EquipMake
{
    public class PanelEquipStrength : BaseTabPanel
    {
        /// <summary>
        /// Number of Update frames a bless animation is spread over: DelayShowBless divides the
        /// remaining slider distance by this to get the per-frame step.
        /// </summary>
        private const int NUM_PER_COUNT = 10;

        /// <summary>
        /// Id of the highlighted list entry; -1 means nothing is selected, and F_SetSelectItem uses
        /// it to unhighlight the previous view.
        /// </summary>
        private long m_SelectID = -1;
        [SerializeField]
        private UILabel m_BlessLabel;
        [SerializeField]
        private UILabel m_CurLvLabel;
        [SerializeField]
        private UILabel m_NextLvLabel;
        [SerializeField]
        private UILabel m_ChageAttrslabel;
        [SerializeField]
        private GameObject m_StrngthFullPanel;
        [SerializeField]
        private GameObject m_NotFullPanel;
        [SerializeField]
        private UISlider m_Slider;
        [SerializeField]
        private UIScrollView m_ScrollView;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private Transform m_EffPos;
        [SerializeField]
        private EquipIconView m_CurIcon;
        [SerializeField]
        private EquipIconView m_NextIcon;
        [SerializeField]
        private GameObject m_EquipItemPrefab;
        [SerializeField]
        private UIGrid m_CastItemGrid;
        [SerializeField]
        private GameObject m_CastItemPrefab;
        [SerializeField]
        private GameObject m_CastCashItemPrefab;
        [SerializeField]
        private EquipIconView m_StrengthFullIcon;
        [SerializeField]
        private UIToggle m_AutoStrengthTog;
        [SerializeField]
        private UIButton m_StrengthBtn;
        [SerializeField]
        private UILabel m_StrengthBtnLabel;
        [SerializeField]
        private UIScrollBar m_ScrollBar;
        [SerializeField]
        private UIPlayAnimation m_StrengthEff;

        [SerializeField]
        private GameObject m_Eff_1;
        [SerializeField]
        private UIPlayAnimation m_Eff_2;
        [SerializeField]
        private GameObject m_Eff_3;
        [SerializeField]
        private UIPlayAnimation m_Eff_4;
        [SerializeField]
        private GameObject m_Eff_5;
        [SerializeField]
        private GameObject m_Eff_6;
        [SerializeField]
        private UIPlayAnimation m_Eff_7;

        /// <summary>
        /// Material cost slots are created on demand and kept for reuse; slots beyond the current
        /// cost are only hidden.
        /// </summary>
        private List<EquipMakeCastItem> m_CastItemList = new List<EquipMakeCastItem>();
        /// <summary>
        /// Id of the item shown in the detail area; every F_ReqStrengItem call sends this id, so it
        /// must still be set when batched ticks are flushed.
        /// </summary>
        private long m_ID;
        private int m_StrengthProficientVal;//上次熟练度
        private Property.CEquipItem m_Item;
        private bool m_IsStrengthFull;

        private int m_CurBlessVal;
        private int m_MaxBlessVal;

        private uint m_TimerId;
        /// <summary>
        /// Timer ticks counted locally but not yet sent; it is flushed as one request by _OnTimer,
        /// OnStrengthBtnRelease or OnAutoStrengthRelease and then reset to 0.
        /// </summary>
        private int m_ReqNum;
        /// <summary>
        /// True while a batched request is outstanding; _OnTimer skips ticks and F_ShowSuccesEff
        /// stays silent until F_RefreshCurItem clears it.
        /// </summary>
        private bool m_IsWait;
        /// <summary>
        /// Maps equipment id to its list view; filled once by InitEquipList and read by selection,
        /// sorting and centering.
        /// </summary>
        private Dictionary<long, EquipMakeItemView> m_EquipItemDict = new Dictionary<long, EquipMakeItemView>();

		private float m_ClickTime;
        /// <summary>
        /// Level last written by SetLvTxt; F_RefreshCurItem compares the new level against it to
        /// detect a level-up.
        /// </summary>
        private int m_Lv;

		private float m_LastReqTime;

        /// <summary>
        /// Set only after a non-empty equipment dictionary has been processed, so an empty first
        /// read is retried on the next call.
        /// </summary>
        private bool m_HasInit = false;//是否初始化列表过

        private EquipMakeCastCashItem m_CastCashItem;

        /// <summary>
        /// Slider animation state read by Update: m_GrowVal is the per-frame step, m_EndVal the
        /// target fraction in 0..1, and m_IsLvUp makes the bar wrap through full before heading to
        /// m_EndVal.
        /// </summary>
        private bool m_IsGrow;
        private float m_GrowVal;
        private float m_CurGrowVal;
        private float m_EndVal;
        private bool m_IsLvUp;

        private void Start()
        {
            // The toggle's onChange also fires when code assigns m_AutoStrengthTog.value, so the
            // assignments elsewhere can route through OnAutoStrengthPress.
            EventDelegate.Add(m_AutoStrengthTog.onChange, OnAutoStrengthPress);
        }

        private void OnEnable()
        {
            // Order matters: the list must exist before SortEquipList renames its entries and
            // before SetDefauleSelect picks the first grid child.
            InitEquipList();
            SortEquipList();
            SetDefauleSelect();

            WinEquipMake win = UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinEquipMake) as WinEquipMake;
            if (null != win)
            {
                win.F_SetStrengthView(this);
            }

            m_ScrollView.ResetPosition();
        }
        protected override  void OnDestroy()
        {
            // Stops the repeating request timer and any pending delayed start so no callback runs
            // on a destroyed panel.
            ClearTimer();
            CancelInvoke("_DelayOnTimer");
            base.OnDestroy();
        }

        /// <summary>
        /// Advances the bless slider by m_GrowVal each frame. Example: with the slider at 0.6, a
        /// level-up and a target of 0.2, the step is (1-0.6+0.2)/10 = 0.06; after 7 frames the
        /// value is 1.02, above 0.99, so it resets to 0 and plays the success effect; 4 more frames
        /// reach 0.24, which is clamped to 0.2.
        /// </summary>
        private void Update()
        {
            if (m_IsGrow)
            {
                if (m_IsStrengthFull)
                {
                    m_Slider.value = 1;
                    m_IsGrow = false;
                    return;
                }
                // A zero step, set by DelayShowBless when the target is not above the current
                // value, ends the animation at once; the else branch then snaps the slider to
                // m_EndVal on the next frame.
                if (m_GrowVal < 0.001f)
                {
                    m_IsGrow = false;
                    return;
                }
                float cur = m_Slider.value;
                cur += m_GrowVal;
                m_Slider.value = cur;
                if (m_IsLvUp)
                {
                    // The wrap threshold is 0.99 rather than 1 because the slider value is clamped
                    // to 1, so the sum would otherwise never pass it.
                    if (cur > 0.99f)
                    {
                        m_Slider.value = 0;
                        m_IsLvUp = false;
                        F_ShowSuccesEff();
                    }
                }
                else if (cur >= m_EndVal)
                {
                    m_Slider.value = m_EndVal;
                    m_IsGrow = false;
                }
            }
            else
            {
                // When no animation is running, the slider is pinned to the target every frame, so
                // direct writes elsewhere are overridden unless they match m_EndVal.
                m_Slider.value = m_EndVal;
            }
        }

        /// <summary>
        /// Orders the list so that entries not yet at full level come first and full-level entries
        /// last, then renames each GameObject to its position index as a string; CenterTo later
        /// parses that name back into an index.
        /// </summary>
        private void SortEquipList()
        {
            if (m_EquipItemDict.Count < 1)
            {
                return;
            }
            List<long> lowLvue = new List<long>();
            List<long> topLvList = new List<long>();
            foreach (long id in m_EquipItemDict.Keys)
            {
                if (m_EquipItemDict[id].F_IsFullLv())
                {
                    lowLvue.Add(id);
                }
                else
                {
                    topLvList.Add(id);
                }
            }
          
            int idx = 0;
            topLvList.AddRange(lowLvue);
            for (int i = 0; i < topLvList.Count; i++)
			{
                if (m_EquipItemDict.ContainsKey(topLvList[i]))
                {
                    m_EquipItemDict[topLvList[i]].gameObject.name = idx.ToString();
                    idx++;
                }
			}

        }

        /// <summary>
        /// Builds list views for the worn equipment only once; entries whose strength type is 0 or
        /// whose kind is 11, 12 or 13 are skipped.
        /// </summary>
        private void InitEquipList()
        {
            if (m_HasInit)
            {
                return;
            }
            Dictionary<Define.EM_EquWearType, Property.CEquipItem> equips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            if (equips.Count <1)
            {
                return;
            }
            List<int> ignoreKind = new List<int>() { 11, 12, 13 };
            foreach (Property.CEquipItem item in equips.Values)
            {
                if (item.V_Cfg.q_strength_type == 0)
                {
                    continue;
                }
                if (ignoreKind.Contains(item.V_Cfg.q_kind))
                {
                    continue;
                }
                AddEquipItem(item, true);
            }
            m_HasInit = true;
        }

        /// <summary>
        /// Reuses an existing view for a known id by refreshing it. Otherwise it instantiates the
        /// prefab under the grid and registers it only if the prefab carries an EquipMakeItemView;
        /// a clone without that component stays in the grid but is never registered.
        /// </summary>
        private void AddEquipItem(Property.CEquipItem item,bool isHave=false)
        {
            long id = item.V_ID;
            if (m_EquipItemDict.ContainsKey(id))
            {
                m_EquipItemDict[id].F_Refresh(item) ;
                return;
            }
            GameObject go = UnityEngine.Object.Instantiate(m_EquipItemPrefab);
            if (null == go)
            {
                return;
            }
            go.SetActive(true);
            go.transform.parent = m_Grid.transform;
            go.transform.localPosition =Vector3.zero;
            go.transform.localScale = Vector3.one;
            EquipMakeItemView viewComp = go.GetComponent<EquipMakeItemView>();
            if (null != viewComp)
            {
                viewComp.F_RefreshAll(item);
                viewComp.F_RefreshEquip(isHave);
                viewComp.F_SetParent(this);
                m_EquipItemDict[id] = viewComp;
            }
        }

        /// <summary>
        /// Resets the per-item state and hides the cost slots, but leaves labels, icons and the
        /// slider as they are until the next Set call overwrites them.
        /// </summary>
        private void ClearView()
        {
            m_ID = 0;
            m_Item = null;
            HideAllCastItem();
            m_CurBlessVal = 0;
            m_MaxBlessVal = 0;
            m_IsStrengthFull = false;
            m_IsGrow = false;
            m_Lv = 0;
            m_IsWait = false;
        }


        /// <summary>
        /// The next-level icon is the same item shown one strengthening level higher.
        /// </summary>
        private void PutIcon(Property.CEquipItem item)
        {
            m_CurIcon.F_RefreshAll(item);
            m_NextIcon.F_RefreshAll(item);
            m_NextIcon.F_SetStrengthLv(item.V_StrengLv + 1);
            m_CurIcon.gameObject.SetActive(true);
            m_NextIcon.gameObject.SetActive(true);
        }
        private void PutStrengthFullIcon(Property.CEquipItem item)
        {
            if (null != m_StrengthFullIcon)
            {
                m_StrengthFullIcon.F_RefreshAll(item);
            }
        }
        private void SetLvTxt(int lv)
        {
            m_Lv = lv;
            m_CurLvLabel.text = lv.ToString();
            m_NextLvLabel.text = (lv + 1).ToString();
        }

        /// <summary>
        /// Writes bless values and jumps the slider straight to the result with no animation. At
        /// full level the label uses a localized text, with the bless value only when it is above
        /// 0, and the bar shows 1. Otherwise the label reads val/max and the bar val/max, so 30 of
        /// 120 gives 0.25.
        /// </summary>
        private void SetBless(int val, int maxVal)
        {
            m_CurBlessVal = val;
            m_CurGrowVal = val;
            m_MaxBlessVal = maxVal;
            if (m_IsStrengthFull)
            {
                string blesstxt = string.Empty;
                if (m_CurBlessVal > 0)
                {
                    blesstxt = string.Format(Localization.Get("equipmake_strengthfull_txt"), m_CurBlessVal);
                }
                else
                {
                    blesstxt = Localization.Get("equipmake_strengthfull_txt_1");
                }
                m_BlessLabel.text = blesstxt;
                m_EndVal = 1;
            }
            else
            {
                m_BlessLabel.text = string.Format("{0}/{1}", val, maxVal);
                m_EndVal = val * 1f / maxVal;
            }
            m_Slider.value = m_EndVal;
        }

        /// <summary>
        /// Animated version of the bless display used after a request or tick: it sets the label
        /// and target at once and leaves the slider to Update, with a per-frame step sized to
        /// finish in about NUM_PER_COUNT frames (for example 0.2 to 0.5 moves 0.03 per frame).
        /// </summary>
        private void DelayShowBless(int val, int maxVal)
        {
            m_CurBlessVal = val;
            m_MaxBlessVal = maxVal;
            m_BlessLabel.text = string.Format("{0}/{1}", m_CurBlessVal, m_MaxBlessVal);
            m_EndVal = val * 1f / maxVal;
            float curVal = m_Slider.value;
            if (m_IsLvUp)
            {
                m_GrowVal = (1 - curVal + m_EndVal) / NUM_PER_COUNT;
            }
            else if (m_EndVal > curVal)
            {
                m_GrowVal = (m_EndVal - curVal) / NUM_PER_COUNT;
            }
            else
            {
                m_GrowVal = 0;
            }
            m_IsGrow = true;
        }

        /// <summary>
        /// Fills cost slot idx, creating and appending a new slot when idx is past the end; callers
        /// pass consecutive indices starting at 0, so a new slot always lands at the next position.
        /// </summary>
        private void RefreshCastItemByIdx(int idx, int modelId, int maxNum)
        {
            if (idx >= m_CastItemList.Count)
            {
                GameObject go = UnityEngine.Object.Instantiate(m_CastItemPrefab);
                if (null != go)
                {
                    go.transform.parent = m_CastItemGrid.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    EquipMakeCastItem viewComp = go.GetComponent<EquipMakeCastItem>();
                    if (null != viewComp)
                    {
                        viewComp.F_Refresh(modelId);
                        viewComp.F_SetNeedNum(maxNum);
                        viewComp.V_IsShow = true;
                        m_CastItemList.Add(viewComp);
                    }
                }
            }
            else
            {
                EquipMakeCastItem castItem = m_CastItemList[idx];
                castItem.V_IsShow = true;
                castItem.F_Refresh(modelId);
                castItem.F_SetNeedNum(maxNum);
            }
        }
        /// <summary>
        /// Cost slots are only hidden, not destroyed, so later cost strings reuse them by index.
        /// </summary>
        private void HideAllCastItem()
        {
            for (int i = 0; i < m_CastItemList.Count; i++)
            {
                m_CastItemList[i].V_IsShow = false;
            }
            if (m_CastCashItem!=null)
            {
                m_CastCashItem.V_IsShow = false;
            }
        }

        /// <summary>
        /// The cash cost uses a single lazily created slot separate from the material list.
        /// </summary>
        private void SetCastCashItem(int num)
        {
            if (m_CastCashItem == null)
            {
                GameObject go = UnityEngine.Object.Instantiate(m_CastCashItemPrefab);
                if (null != go)
                {
                    go.transform.parent = m_CastItemGrid.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    m_CastCashItem = go.GetComponent<EquipMakeCastCashItem>();
                    if (null != m_CastCashItem)
                    {
                        m_CastCashItem.F_SetNeedNum(num);
                        m_CastCashItem.V_IsShow = true;
                    }
                }
            }
            else
            {
                m_CastCashItem.F_SetNeedNum(num);
                m_CastCashItem.V_IsShow = true;
            }
        }

        /// <summary>
        /// Parses a cost string of entries separated by ';', each modelId_amount; a modelId of -1
        /// is the cash cost and every other entry fills the next material slot. For example
        /// "1001_2;-1_500" shows slot 0 needing 2 of model 1001 and a cash cost of 500. Entries
        /// without '_' are logged and skipped, and non-numeric parts make int.Parse throw.
        /// </summary>
        private void SetCastItems(string castTxt)
        {
            HideAllCastItem();
            string[] strarr = castTxt.Split(';');
            int count = 0;
            for (int i = 0; i < strarr.Length; i++)
            {
                string tmp = strarr[i];
                string[] strarr2 = tmp.Split('_');
                if (strarr2.Length < 2)
                {
                    Debuger.LogError("消耗物品配置错误:" + castTxt);
                    continue;
                }
                int modelId = int.Parse(strarr2[0]);
                int amount = int.Parse(strarr2[1]);
                if (modelId == -1)
                {
                    SetCastCashItem(amount);
                }
                else
                {
                    RefreshCastItemByIdx(count, modelId, amount);
                    ++count;
                }
            }
            // Needed so the grid relays out after slots were shown, hidden or added.
            m_CastItemGrid.Reposition();
        }
        private void SetChangeAttrs(Property.CEquipItem item)
        {
            string nextTxt =MU.Common.UtilItem.F_GetEquipNextStrengthTxt(item);
            m_ChageAttrslabel.text = nextTxt;
        }

        /// <summary>
        /// Returns the first visible material slot whose count is short, or null when every visible
        /// slot has enough; hidden slots are ignored.
        /// </summary>
        private EquipMakeCastItem IsCastItemEnough()
        {
            EquipMakeCastItem castItem = null;
            for (int i = 0; i < m_CastItemList.Count; i++)
            {
                castItem = m_CastItemList[i];
                if (castItem.V_IsShow && !castItem.F_IsNumEnough())
                {
                    return castItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true when no cash cost is shown, so items without a cash cost always pass.
        /// </summary>
        private bool IsCashEnough()
        {
            if (m_CastCashItem!=null && m_CastCashItem.V_IsShow)
            {
                return m_CastCashItem.F_IsCashEnough();
            }
            return true;
        }

        /// <summary>
        /// Switches between the full-level panel and the upgrade panel; the flag it sets makes
        /// SetBless and Update treat the bar as full.
        /// </summary>
        private void SetIsStrengthFull(bool isFull)
        {
            if (isFull)
            {
                m_NotFullPanel.SetActive(false);
                m_StrngthFullPanel.SetActive(true);
            }
            else
            {
                m_StrngthFullPanel.SetActive(false);
                m_NotFullPanel.SetActive(true);
            }
            m_IsStrengthFull = isFull;
        }

        /// <summary>
        /// 设置默认选中
        /// </summary>
        private void SetDefauleSelect()
        {
            Transform defauleTran = m_Grid.GetChild(0);
            if (defauleTran!=null)
            {
                EquipMakeItemView view = defauleTran.gameObject.GetComponent<EquipMakeItemView>();
                // Passes false, so the first entry is selected without moving the scroll bar.
                F_SetSelectItem(view.V_Item.V_ID, false);
            }
        }


        /// <summary>
        /// Ignores a repeat selection of the current id. Otherwise it moves the highlight, rebuilds
        /// the detail area through F_Refresh and, if requested, scrolls to the entry by parsing the
        /// index name that SortEquipList gave it. m_SelectID is stored even when no view matches
        /// the id.
        /// </summary>
        public void F_SetSelectItem(long id,bool isCenter=false)
        {
            if (m_SelectID == id)
            {
                return;
            }
            EquipMakeItemView oldView = GetItem(m_SelectID);
            if (oldView != null)
            {
                oldView.F_SetSelect(false);
            }
            EquipMakeItemView view = GetItem(id);
            if (view != null)
            {
                view.F_SetSelect(true);
                F_Refresh(view.V_Item);
                if (isCenter)
                {
                    CenterTo(int.Parse(view.gameObject.name));
                }
            }
            m_SelectID = id;
            CheckCanStrength();
        }

        /// <summary>
        /// Builds the list lazily so lookups work even if OnEnable has not run yet.
        /// </summary>
        private EquipMakeItemView GetItem(long id)
        {
            if (!m_HasInit)
            {
                InitEquipList();
            }
            if (m_EquipItemDict.ContainsKey(id))
            {
                return m_EquipItemDict[id];
            }
            return null;
        }
        private void ClearSelect()
        {
            EquipMakeItemView selectView = GetItem(m_SelectID);
            if (selectView != null)
            {
                selectView.F_SetSelect(false);
            }
            m_SelectID = -1;
        }

        /// <summary>
        /// Turns a list index into a scroll-bar fraction, shifting indices in the second half up by
        /// one. Example: with 6 entries, index 2 gives 2/6 = 0.33 and index 3 becomes 4, giving
        /// 0.67.
        /// </summary>
        private void CenterTo(int idx)
        {
            int count = m_EquipItemDict.Count;
            if (count > 0)
            {
                idx = idx >= count / 2 ? idx + 1 : idx;
                m_ScrollBar.value = 1f * idx / count;
            }
        }

        /// <summary>
        /// 检查能强化
        /// </summary>
        private void CheckCanStrength()
        {
            // Only material slots are checked here; the cash cost does not affect these effects.
            EquipMakeCastItem castItem = IsCastItemEnough();
            if (castItem != null)
            {
                m_Eff_1.SetActive(false);
                m_Eff_6.SetActive(false);
                m_Eff_5.SetActive(false);
                CancelInvoke("DelayShowEff5");
            }
            else
            {
                m_Eff_1.SetActive(true);
                m_Eff_6.SetActive(true);
                // Effect 5 appears 1.4 seconds after effects 1 and 6; the not-enough branch
                // cancels this pending call so it cannot turn effect 5 back on.
                Invoke("DelayShowEff5", 1.4f);
            }
        }

        private void DelayShowEff5()
        {   
            m_Eff_5.SetActive(true);
        }

        private void DelayHideCanStrengthEff()
        {
            m_Eff_6.SetActive(false);
            m_Eff_5.SetActive(false);
        }



        private void ShowBeginStrengthEff()
        {
            m_Eff_2.Play(true, false);
            m_Eff_7.Play(true, false);
            m_Eff_4.Play(true, false);

        }

        public void F_Refresh(Property.CEquipItem item)
        {
            // Switching items first sends any batched ticks for the old id, while m_ID is still
            // unchanged, and then turns auto mode off.
            OnAutoStrengthRelease();
            ClearView();
            if (item == null)
            {
                return;
            }
            // Setting the toggle here can raise its onChange, which re-enables the strengthen
            // button through OnAutoStrengthPress.
            m_AutoStrengthTog.value =  false;
            if (m_ID == item.V_ID && m_StrengthProficientVal != item.V_StrengthProficientVal)
            {
                EventMgr.GetInstance().RaiseEvent(Define.EM_EventType.PlaySound.ToString(), new object[] { Define.EM_EventSoundType.CommomComplete });
            }

            m_Item = item;
            m_ID = item.V_ID;
            m_StrengthProficientVal = item.V_StrengthProficientVal;
            // At full level the full-level panel uses the current level's strength config for the
            // bless maximum, because no next-level config applies.
            if (item.V_StrengLv >= item.V_Cfg.q_max_strength)
            {
                PutStrengthFullIcon(item);
                SetIsStrengthFull(true);
                // Stops whatever NGUI tween is currently running and fixes its end state at the
                // current value.
                if (UITweener.current != null)
                {
                    UITweener.current.StopAllCoroutines();
                    UITweener.current.SetEndToCurrentValue();
                }
                SetBless(item.V_StrengthProficientVal, item.V_StrengthCfg.q_full_lucky);
            }
            else
            {
                // Without a next-level config the method returns with the view left cleared and
                // the upgrade panel not set up.
                Data.Config.CItemStrength itemStrengthCfg = item.V_NextStrengthCfg;
                if (itemStrengthCfg == null)
                {
                    return;
                }
                SetIsStrengthFull(false);
                PutIcon(item);
                SetChangeAttrs(item);
                SetLvTxt(item.V_StrengLv);
                int maxBlessVal = itemStrengthCfg.q_full_lucky;
                SetBless(m_StrengthProficientVal, maxBlessVal);
                SetCastItems(itemStrengthCfg.q_streng_item);
            }
        }

        /// <summary>
        /// 服务器验证成功只刷新
        /// </summary>
        public void F_RefreshCurItem(Property.CEquipItem equ = null)
        {
            // Server results for items other than the selected one are ignored; with no argument
            // the stored item is redisplayed.
            if (equ != null && m_SelectID!=equ.V_ID)
            {
                return;
            }
            if (equ != null)
            {
                m_Item = equ;
            }
            if (m_Item == null)
            {
                return;
            }
            // Must run before SetLvTxt below overwrites m_Lv; the flag makes DelayShowBless and
            // Update wrap the bar through full.
            if (m_Item.V_StrengLv > m_Lv)
            {
                m_IsLvUp = true;
            }
            // Reaching max level ends any hold or auto run: the timer and pending start are
            // cleared, the toggle is turned off, and the bar jumps to full without the animated
            // wrap.
            if (m_Item.V_StrengLv >= m_Item.V_Cfg.q_max_strength)
            {
                PutStrengthFullIcon(m_Item);
                CancelInvoke("_DelayOnTimer");
                ClearTimer();
                m_AutoStrengthTog.value = false;
                if (UITweener.current != null)
                {
                    UITweener.current.StopAllCoroutines();
                    UITweener.current.ResetToBeginning();
                }
                SetIsStrengthFull(true);
                SetBless(m_Item.V_StrengthProficientVal, m_Item.V_StrengthCfg.q_full_lucky);
                // Plays only if m_IsWait is already false, since m_IsWait is cleared further down.
                F_ShowSuccesEff();
            }
            else
            {
                Data.Config.CItemStrength itemStrengthCfg = m_Item.V_NextStrengthCfg;
                if (itemStrengthCfg == null)
                {
                    return;
                }
                SetIsStrengthFull(false);
                SetLvTxt(m_Item.V_StrengLv);

                int maxBlessVal = itemStrengthCfg.q_full_lucky;
                DelayShowBless(m_Item.V_StrengthProficientVal, maxBlessVal);
                SetCastItems(itemStrengthCfg.q_streng_item);
                m_NextIcon.F_SetStrengthLv(m_Item.V_StrengLv + 1);

                SetChangeAttrs(m_Item);
            }
            // Keeps the list entry's level display in step with the detail area.
            if (m_EquipItemDict.ContainsKey(m_Item.V_ID))
            {
                EquipMakeItemView itemView = m_EquipItemDict[m_Item.V_ID];
                if (null != itemView)
                {
                    itemView.F_RefreshStrengthLv(m_Item.V_StrengLv);
                }
            }
            // Releases the wait so timer ticks can batch a new request.
            m_IsWait = false;
            ShowBeginStrengthEff();
            EquipMakeCastItem castItem = IsCastItemEnough();
            // When materials are now short, effect 3 is shown and effects 6 and 5 are hidden after
            // 1.5 seconds; CheckCanStrength below then turns effect 1 off and cancels any delayed
            // effect 5.
            if (castItem != null)
            {
                m_Eff_3.SetActive(true);//强化石不足
                Invoke("DelayHideCanStrengthEff", 1.5f);
                m_Eff_1.SetActive(false);
                CancelInvoke("DelayShowEff5");
            }
            CheckCanStrength();
        }

        /// <summary>
        /// Suppressed while a request is outstanding.
        /// </summary>
        public void F_ShowSuccesEff()
        {
            if (!m_IsWait )
            {
                  ShowStrengthEffect();
            }
          
        }

        /// <summary>
        /// 发送请求定时器,拖动调整每次加次数
        /// </summary>
        private void _OnTimer()
        {
            // Ticks arriving while a batched request is outstanding do nothing, so the timer keeps
            // running without sending.
            if (m_IsWait)
            {
                return;
            }
            object[] parms = null;
            Data.Config.CItemStrength itemStrengthCfg = m_Item.V_NextStrengthCfg;
            // At max level the run stops: it shows the system tip with id 100006, flushes any
            // batched ticks through OnStrengthBtnRelease and turns auto mode off.
            if (m_Item.V_StrengLv >= m_Item.V_Cfg.q_max_strength)
            {
                PutStrengthFullIcon(m_Item);
                SetIsStrengthFull(true);
                Data.Config.CSystemmessage nowItemTips = Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(100006);
                if (nowItemTips != null)
                {
                    parms = new object[] { nowItemTips.q_system_message };
                    UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, parms, false, true);
                }
                OnStrengthBtnRelease();
                m_AutoStrengthTog.value = false;
            }
            else
            {
                EquipMakeCastItem castItem = IsCastItemEnough();
                if (castItem != null)
                {
                    OnStrengthBtnRelease();
                    m_AutoStrengthTog.value = false;
                    castItem.F_ShowTips();
                    return;
                }
                if (!IsCashEnough())
                {
                    m_CastCashItem.F_ShowTips();
                    OnStrengthBtnRelease();
                    m_AutoStrengthTog.value = false;
                }
                // The batch size is the number of ticks needed to fill the bless bar, rounded up.
                // Example: full 100, current 35 and 20 per tick give 65 to go, 65/20 = 3 with
                // remainder 5, so 4 ticks; the 4th tick sends F_ReqStrengItem(m_ID, 4).
                int needToFull = itemStrengthCfg.q_full_lucky - m_Item.V_StrengthProficientVal;
                if (needToFull > 0)
                {
                    int totalNum = (needToFull / itemStrengthCfg.q_per_lucky);
                    if (needToFull % itemStrengthCfg.q_per_lucky > 0)
                    {
                        totalNum = totalNum + 1;
                    }
                    // Each tick deducts one cost locally from every entry in the list and from the
                    // visible cash slot, so the enough-checks on later ticks see the predicted
                    // stock before the server answers.
                    for (int i = 0; i < m_CastItemList.Count; i++)
                    {
                        EquipMakeCastItem castItemView = m_CastItemList[i];
                        castItemView.V_Num = castItemView.V_Num - castItemView.V_NeedNum;
                        castItemView.F_RefreshNumTxt();
                    }
                    if (m_CastCashItem != null && m_CastCashItem.V_IsShow)
                    {
                        m_CastCashItem.V_Num = m_CastCashItem.V_Num - m_CastCashItem.V_NeedNum;
                    }
                    m_ReqNum++;
                    if (m_ReqNum >= totalNum)
                    {
                        BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqStrengItem(m_ID, m_ReqNum);
                        m_ReqNum = 0;
                        // Further ticks are blocked until F_RefreshCurItem answers this request.
                        m_IsWait = true;
                    }
                    else
                    {
                        ShowBeginStrengthEff();
                        // Ticks before the batch is sent only predict progress: the bless value
                        // grows by one tick's amount, capped at the maximum, and the bar animates
                        // to it.
                        m_CurBlessVal += itemStrengthCfg.q_per_lucky;
                        if (m_CurBlessVal > m_MaxBlessVal)
                        {
                            m_CurBlessVal = m_MaxBlessVal;
                        }
                        DelayShowBless(m_CurBlessVal, m_MaxBlessVal);
                    }
                }
            }
        }



        /// <summary>
        /// An id of 0 means no timer, and the id is reset to 0 in every case so it can be checked
        /// safely again.
        /// </summary>
        private void ClearTimer()
        {
            if (m_TimerId > 0)
            {
                TimerHeap.DelTimer(m_TimerId);
            }
            m_TimerId = 0;
        }

        private void ShowStrengthEffect()
        {
            m_StrengthEff.Play(true, false);
        }


        #region 按钮相关
        /// <summary>
        /// Starts a hold-to-repeat run: after the full-level, material and cash checks pass, the
        /// repeating timer begins 0.2 seconds later, and m_ClickTime lets the release handler tell
        /// a tap from a hold.
        /// </summary>
        public void OnStrengthBtnPress()
        {
            ClearTimer();
            CancelInvoke("_DelayOnTimer");
            object[] parms = null;
            if (m_IsStrengthFull)
            {
                Data.Config.CSystemmessage nowItemTips = Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(100006);
                if (nowItemTips != null)
                {
                    parms = new object[] { nowItemTips.q_system_message };
                    UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, parms, false, true);
                }
                return;
            }
            EquipMakeCastItem castItem = IsCastItemEnough();
            if (castItem != null)
            {
                castItem.F_ShowTips();
                return;
            }
            if (!IsCashEnough())
            {
                m_CastCashItem.F_ShowTips();
                    return;
            }
            Invoke("_DelayOnTimer", 0.2f);
            m_ClickTime = Time.time;
        }
        /// <summary>
        /// The returned id is stored so ClearTimer can remove this callback.
        /// </summary>
        private void _DelayOnTimer()
        {
           m_TimerId =  TimerHeap.AddTimer(0, 100, _OnTimer);
        }
        /// <summary>
        /// A release within 0.2 seconds of the last release that got past this check drops the
        /// batched ticks without sending. Otherwise batched ticks are sent as one request, or, if
        /// none were counted and the press lasted under 0.5 seconds, a single strengthen request is
        /// sent for the tap.
        /// </summary>
        public void OnStrengthBtnRelease()
        {
			if (Time.time - m_LastReqTime < 0.2f)
			{
				m_ReqNum=0;
				ClearTimer();
				CancelInvoke("_DelayOnTimer");
				return;
			}
			m_LastReqTime = Time.time;
            if (m_ReqNum > 0)
            {
                BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqStrengItem(m_ID, m_ReqNum);
            }
            else if (m_ReqNum == 0 && (Time.time - m_ClickTime) < 0.5f)
            {
                if (m_ReqNum == 0)
                {
                    BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqStrengItem(m_ID, 1);
                }
                CancelInvoke("_DelayOnTimer");
            }
            m_ReqNum = 0;
            ClearTimer();
        }

        /// <summary>
        /// Greys out the strengthen button while auto mode is on so the two cannot run the timer at
        /// the same time.
        /// </summary>
        private void EnableStrenthBtn(bool enabel)
        {
            m_StrengthBtn.isEnabled = enabel;
            if (!enabel)
            {
                m_StrengthBtnLabel.color = MU.Common.UtilUI.BUTON_DISABLE_COLOR;
                m_StrengthBtnLabel.effectColor = MU.Common.UtilUI.BUTON_DISABLE_OUTLINECOLOR;
            }
            else
            {
                m_StrengthBtnLabel.color = MU.Common.UtilUI.BUTON_NORMAL_COLOR;
                m_StrengthBtnLabel.effectColor = MU.Common.UtilUI.BUTON_OUTLINECOLOR_GREEN;
            }
        }

        /// <summary>
        /// Stops the auto run and sends any ticks already counted for m_ID, so the local stock
        /// deductions are matched by a request.
        /// </summary>
        private void OnAutoStrengthRelease()
        {
            ClearTimer();
            CancelInvoke("_DelayOnTimer");
            if (m_ReqNum > 0)
            {
                BagMgr.GetInstance().V_EquipMakNetLogic.F_ReqStrengItem(m_ID, m_ReqNum);
            }
            m_ReqNum = 0;
        }

        /// <summary>
        /// Handles every change of the auto toggle. Turning it off flushes batched ticks. Turning
        /// it on runs the same checks as the strengthen button; with no item, or not enough cash,
        /// the toggle is switched back off after a delay. When all checks pass, the repeating timer
        /// starts 0.2 seconds later.
        /// </summary>
        private void OnAutoStrengthPress()
        {
            if (UIToggle.current == null)
            {
                return;
            }
            bool value = UIToggle.current.value;
            EnableStrenthBtn(!value);
            if (!value)
            {
                OnAutoStrengthRelease();
                return;
            }
            if (m_Item == null)
            {
                StartCoroutine(DelaySetAutoBtnVal(false));
                return;
            }
            ClearTimer();
            CancelInvoke("_DelayOnTimer");
            object[] parms = null;
            if (m_IsStrengthFull)
            {
                Data.Config.CSystemmessage nowItemTips = Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(100006);
                if (nowItemTips != null)
                {
                    parms = new object[] { nowItemTips.q_system_message };
                    UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, parms, false, true);
                }
                return;
            }
            EquipMakeCastItem castItem = IsCastItemEnough();
            if (castItem != null)
            {
                castItem.F_ShowTips();
                return;
            }
            if (!IsCashEnough())
            {
                m_CastCashItem.F_ShowTips();
                StartCoroutine(DelaySetAutoBtnVal(false));
                return;
            }
            Invoke("_DelayOnTimer", 0.2f);
            m_ClickTime = Time.time;
        }
        /// <summary>
        /// Waits 0.2 seconds and then always sets the toggle to false, so the reset happens outside
        /// the onChange call that started it.
        /// </summary>
        private IEnumerator DelaySetAutoBtnVal(bool val)
        {
            yield return new WaitForSeconds(0.2f);
            m_AutoStrengthTog.value = false;
        }

        #endregion
    }
}
