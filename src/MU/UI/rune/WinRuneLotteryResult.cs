/*
 * Shows the runes won in a rune lottery draw and offers either to draw again or to use another
 * rune pack item. F_OnRuneLotteryResult fills pooled result views, labels, cost and the draw or
 * item-use controls, then tries to start the reveal. The reveal also waits for OnStartAniFinish,
 * and whichever of the two arrives second starts it. Each item's tween end advances to the next
 * item, and after the last one CheckRune runs an evaluation for every model id. A cooldown
 * countdown ticks every 0.1 s and restarts on RuneLotteryCDChange; the draw buttons check
 * remaining draws before handing off to the PanelRuneLottery passed in.
 */
using System.Collections.Generic;
using UnityEngine;
using MU.Data.Config;
using MU.UI.Base;
using MU.Scence.Battle;
using MU.Define;
using MU.Manager;
using Core.Panel;
using MU.Data.Net;
using MU.Bag;
using MU.Common;
using MU.Property;

using System;
using MU.AppEvaluate;

namespace MU.UI.rune
{
	public class WinRuneLotteryResult : BaseWindow
    {
        [SerializeField]
        private GameObject m_LotteryResultItem;

        [SerializeField]
        private UIGrid m_Grid;

        [SerializeField]
        private UILabel m_NumLabel;

        [SerializeField]
        GameObject m_GoldMark;

        [SerializeField]
        GameObject m_CashMark;

        [SerializeField]
        UILabel m_CastLabel;

        [SerializeField]
        UIButton m_LotteryBtn;

        [SerializeField]
        UILabel m_TenCostLabel;

        [SerializeField]
        UILabel m_OKBtnLabel;

        [SerializeField]
        GameObject m_LotteryObjs;

        [SerializeField]
        GameObject m_NotLotteryObjs;

        [SerializeField]
        GameObject m_FreeObjs;
        
        [SerializeField]
        GameObject m_NotFreeObjs;

        [SerializeField]
        GameObject m_CDObjs;

        [SerializeField]
        UILabel m_CDLabel;

        [SerializeField]
        ItemIconBase m_ItemIcon;

        [SerializeField]
        UILabel m_CrystalNumLabel1;

        [SerializeField]
        UILabel m_CrystalNumLabel2;

        [SerializeField]
        UITable m_Table;

        /// <summary>
        /// Result views by draw index; they are kept and reused across results and never removed.
        /// </summary>
        List<RuneLotteryResultItem> m_LotteryResultItemList = new List<RuneLotteryResultItem>();

        /// <summary>
        /// Lottery panel from the last result; the draw buttons forward to it.
        /// </summary>
        private PanelRuneLottery _panel;
        /// <summary>
        /// Index of the view tweening now; -1 between results makes _OnAnimFinish ignore late
        /// callbacks.
        /// </summary>
        private int m_CurAnimIdx = 0;
        private bool m_IsCastGold;
        private int m_CastVal = 0;
        /// <summary>
        /// Set once by OnStartAniFinish and never cleared.
        /// </summary>
        private bool m_IsStartAniFinish = false;
        private bool m_IsFree = false;
        private int m_CDTime = 0;
        private CItemBase m_Item;
        /// <summary>
        /// Cache behind m_TenCost.
        /// </summary>
        private int tencost = 0;
        private int m_ItemId = 0;
        /// <summary>
        /// Raw model ids of the last result; its length ends the reveal chain.
        /// </summary>
        List<int> m_RuneModeIdList = new List<int>();

        private int m_TenCost
        {
            get
            {
                // Caches only a positive value, so a missing config or a zero is looked up again
                // on each read and yields 0.
                if(tencost <= 0)
                {
                    CGlobal config = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1404);
                    if (config != null)
                    {
                        // Takes the second '_'-separated field, e.g. "5_300" gives 300.
                        tencost = int.Parse(config.q_string_value.Split('_')[1]);
                    }
                }
                return tencost;
            }
        }

        protected override void OnDestroy()
        {
            // Stops any running tweens and hides the views before teardown.
            HideAllResultItems();
            base.OnDestroy();
        }

        protected override void Start()
        {
			// The model is attached before BindModel subscribes to its cooldown event.
			base.Init(RuneMgr.GetInstance().V_Model);

            BindModel(EM_RuneEventType.RuneLotteryCDChange, OnCDChange);

            CGlobal config = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1403);
            // The first '_' field goes to m_ItemId and the second is the single-draw cost.
            m_ItemId = int.Parse(config.q_string_value.Split('_')[0]); 
            SetCastText(int.Parse(config.q_string_value.Split('_')[1]));

            RefreshTenCostText();

            base.Start();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinRuneLotteryResult;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        private void CreateRusultItem(int modelId)
        {
            GameObject go = GameObject.Instantiate(m_LotteryResultItem);
            if (null != go)
            {
                go.SetActive(true);
                go.transform.parent = m_Grid.transform;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;

                RuneLotteryResultItem item = go.GetComponent<RuneLotteryResultItem>();
                if (null != item)
                {
                    item.F_RefreshByItemId(modelId);

                    // Only views with a RuneLotteryResultItem enter the list, so the list can be
                    // shorter than the draw.
                    m_LotteryResultItemList.Add(item);
                }
            }
        }

        private void HideAllResultItems()
        {
            for (int i = 0; i < m_LotteryResultItemList.Count; i++)
            {
                // Views are hidden rather than destroyed so the next result can reuse them by
                // index.
                m_LotteryResultItemList[i].F_EndTween();
                m_LotteryResultItemList[i].F_SetShow(false);
            }
        }

        void SetCastMark(bool isCastGold)
        {
            m_IsCastGold = isCastGold;

            if (isCastGold)
            {
                m_GoldMark.SetActive(true);
                m_CashMark.SetActive(false);
            }
            else
            {
                m_GoldMark.SetActive(false);
                m_CashMark.SetActive(true);
            }
        }

        void SetCastText(int val)
        {
            m_CastVal = val;

            // A cost of zero or less shows the localized free text instead of a number.
            string text = val > 0 ? val.ToString() : Localization.Get("rune_freeMoney");

            m_CastLabel.text = text;
        }

        void RefreshTenCostText()
        {
            string text = m_TenCost.ToString();

            m_TenCostLabel.text = text;
        }

        void EnableLotteryBtn(bool isEnable)
        {
            m_LotteryBtn.isEnabled = isEnable; 
        }

        void RefreshCD()
        {
            // Cancels any running countdown first so repeated CD changes never stack timers.
            CancelInvoke("_CDTimer");
            if (RuneMgr.GetInstance().V_Model.V_LotteryCDTime > 0)
            {
                // Rounded up, e.g. 12.3 s left shows as 13.
                m_CDTime = Mathf.CeilToInt(RuneMgr.GetInstance().V_Model.V_LotteryCDEndTime - Time.time);
                RefreshCDText();
                m_CDObjs.SetActive(true);
                InvokeRepeating("_CDTimer", 0f, 0.1f);
                // During cooldown the free controls are hidden.
                SetIsFree(false);
            }
            else
            {
                m_CDObjs.SetActive(false);
                SetIsFree(true);
            }
        }

        void RefreshCDText()
        {
            // Days fold into the hour field, e.g. 90061 s shows 25 h 1 min 1 s.
            TimeSpan ts = TimeSpan.FromSeconds(Mathf.CeilToInt(m_CDTime));
            m_CDLabel.text = string.Format(Localization.Get("rune_CD_Time"),
                                            ts.Hours + ts.Days*24,
                                            ts.Minutes, ts.Seconds);
        }

        void _CDTimer()
        {
            // Recomputed from the end time on each 0.1 s tick; at zero or below, the timer stops
            // and the free controls return.
            m_CDTime = Mathf.CeilToInt(RuneMgr.GetInstance().V_Model.V_LotteryCDEndTime - Time.time);

            if (m_CDTime > 0)
            {
                RefreshCDText();
            }
            else
            {
                CancelInvoke("_CDTimer");
                m_CDObjs.SetActive(false);
                SetIsFree(true);
            }
        }

        void SetIsFree(bool free)
        {
            m_IsFree = free;
            m_FreeObjs.SetActive(m_IsFree);
            m_NotFreeObjs.SetActive(!m_IsFree);
        }

        void SetCrystalNum(int num)
        {
            // Zero or negative hides both crystal labels.
            if (num>0)
            {
                m_CrystalNumLabel1.gameObject.SetActive(true);
                m_CrystalNumLabel1.text = num.ToString();
                m_CrystalNumLabel2.gameObject.SetActive(true);
                m_CrystalNumLabel2.text = num.ToString();
            }
            else
            {
                m_CrystalNumLabel1.gameObject.SetActive(false);
                m_CrystalNumLabel2.gameObject.SetActive(false);
            }
        }

        public void F_OnRuneLotteryResult(ResRuneLotteryMessage info, PanelRuneLottery panel)
        {
            _panel = panel;

            HideAllResultItems();
            // Blocks _OnAnimFinish until the new chain sets a real index.
            m_CurAnimIdx = -1;

            m_NumLabel.text = info.runeFragmentNum.ToString();

            // Holds the message's list itself; its Count decides when the reveal ends.
            m_RuneModeIdList = info.runeModelIds;

            SetCrystalNum(info.crystal);

            for (int i = 0; i < info.runeModelIds.Count; i++)
            {
                int modelId = info.runeModelIds[i];
                // The view shows the replaced id, while m_RuneModeIdList keeps the raw ids for
                // evaluation.
                modelId = UtilItem.ReplaceItemId(modelId, 2);

                // Reuses a view for each index already pooled and creates the rest; unused views
                // stay hidden, e.g. 10 views followed by a 1-rune result shows only view 0.
                if (i < m_LotteryResultItemList.Count)
                {
                    m_LotteryResultItemList[i].F_RefreshByItemId(modelId);
                    m_LotteryResultItemList[i].F_SetShow(true);
                }
                else
                {
                    CreateRusultItem(modelId);
                }
            }

            // Both layouts are repositioned after visibility changes.
            m_Grid.Reposition();
            m_Table.Reposition();

            CGlobal config = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1403);
            // Without config 1403 the method stops here, so the cost and mode controls keep their
            // state and the reveal does not start from this call.
            if (config == null)
                return;

            // The cost mark is always gold here.
            SetCastMark(true);
            SetCastText(int.Parse(config.q_string_value.Split('_')[1]));

            RefreshTenCostText();

            // A lottery result shows the draw controls and the cooldown; otherwise the item-use
            // controls show.
            if (info.lottery)
            {
                m_LotteryObjs.SetActive(true);
                m_NotLotteryObjs.SetActive(false);
                RefreshCD();
            }
            else
            {
                m_LotteryObjs.SetActive(false);
                m_NotLotteryObjs.SetActive(true);

                // A pack item id of zero or less leaves the icon and m_Item from before.
                if (info.runePackItemId > 0)
                {
                    m_Item = BagMgr.GetInstance().V_BagModel.F_GetPackItem(info.runePackItemId);
                    if (m_Item != null)
                    {
                        m_ItemIcon.gameObject.SetActive(true);
                        m_ItemIcon.F_Refresh(m_Item);
                        m_ItemIcon.F_SetNumTxt(m_Item.V_Num.ToString());

                        // The OK label offers another use while the bag still holds some;
                        // OnOkBtnClick follows the same test.
                        if (m_Item.V_Num > 0)
                        {
                            m_OKBtnLabel.text = Localization.Get("rune_UseAgin");
                        }
                        else
                        {
                            m_OKBtnLabel.text = Localization.Get("rune_OK");
                        }
                    }
                    else
                    {
                        // Item gone from the bag: the count shows 0 and m_Item is null, so OK
                        // simply closes.
                        m_ItemIcon.F_SetNumTxt("0");
                        m_OKBtnLabel.text = Localization.Get("rune_OK");
                    }
                } 
            }

            // Starts the reveal now only if OnStartAniFinish has already run.
            OnStartAnim();
        }

        public void OnStartAniFinish()
        {
            m_IsStartAniFinish = true;

            OnStartAnim();
        }


        void OnStartAnim()
        {
            if (!m_IsStartAniFinish)
                return;

            // With no views there is nothing to reveal, and CheckRune is not reached.
            if (m_LotteryResultItemList.Count < 1)
            {
                return;
            }

            _OnAnim(0);
        }

        void _OnAnim(int idx)
        {
            // Past the last rune, the per-rune evaluation runs once and the chain stops.
            if (m_RuneModeIdList.Count <= idx)
            {
                CheckRune();
                return;
            }

            // Fewer views than model ids stops the chain without evaluation.
            if (m_LotteryResultItemList.Count <= idx)
            {
                return;
            }

            // Records the index so the tween's finish callback knows which view ended.
            m_CurAnimIdx = idx;
            m_LotteryResultItemList[idx].F_BeginTween(_OnAnimFinish);
        }

        void _OnAnimFinish()
        {
            if (m_CurAnimIdx < 0)
            {
                return;
            }

            if (m_LotteryResultItemList.Count > m_CurAnimIdx)
            {
                // Trace for 3 runes: finishing views 0, 1 and 2 calls _OnAnim(1), (2) and (3), and
                // _OnAnim(3) runs CheckRune.
                m_LotteryResultItemList[m_CurAnimIdx].F_OnEnd();
                m_CurAnimIdx++;
                _OnAnim(m_CurAnimIdx);
            }
        }
       // 此代码为获取符文评估
        void CheckRune()
        {
            // One evaluation per drawn id, duplicates included.
            for (int i = 0; i < m_RuneModeIdList.Count; i++)
            {
                AppEvaluateMgr.GetInstance().F_EvaluteApp(EM_AppEvaluateType.GetRune, m_RuneModeIdList[i]);
            }
        }

        public void OnLotteryBtnClick()
        {
            // A single draw needs at least 1 left; otherwise a system tip shows and the window
            // stays open.
            if (RuneMgr.GetInstance().V_Model.F_GetLastFreeNum() < 1)
            {
                CSystemmessage msg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(138007);
                if (msg != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, msg.q_system_message);
                }
                return;
            }

            if (_panel != null)
            {
                _panel.OnLotteryBtnClick();
            }

            // Closes even when no panel is set.
            OnClickCloseBtn();
        }

        public void OnLotteryTenBtnClick()
        {
            // A ten draw needs at least 10 left.
            if (RuneMgr.GetInstance().V_Model.F_GetLastFreeNum() < 10)
            {
                CSystemmessage msg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(138007);
                if (msg != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, msg.q_system_message);
                }

                return;
            }

            if (_panel != null)
            {
                _panel.OnLotteryTenBtnClick();
            }
            OnClickCloseBtn();
        }

        public void OnOkBtnClick()
        {
            // With pack items left, and after the same remaining-draw check, uses one of them and
            // keeps the window open; otherwise it closes.
            if (m_Item != null && m_Item.V_Num > 0)
            {
                if (RuneMgr.GetInstance().V_Model.F_GetLastFreeNum() < 1)
                {
                    CSystemmessage msg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(138007);
                    if (msg != null)
                    {
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, msg.q_system_message);
                    }

                    return;
                }

                BagMgr.GetInstance().V_BagpackNetLogic.F_RequestUseBatches(m_Item.V_ID, 1);
            }
            else
            {
                OnClickCloseBtn();
            }
        }

        /// <summary>
        /// The event arguments are ignored; any CD change recomputes the countdown.
        /// </summary>
        void OnCDChange(params object[] args)
        {
            RefreshCD();
        }
    }
}
