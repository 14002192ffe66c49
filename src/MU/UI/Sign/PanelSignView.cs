/*
 * Builds the daily sign-in panel from SignMgr's model: a scrolling list of day items on the left,
 * a grid of cumulative rewards, and a bottom label with counts. Awake binds the SignChange event
 * so that any model change reruns Refresh, which rebuilds both lists and the label. Start
 * registers the item callback before the first Refresh, then scrolls to the last signed day now
 * and again 0.1 s later.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Scence.Battle.Model;
using MU.Sign;
using MU.Define;
using static Core.MVC.Notifier;
using MU.Data;
using Core.Panel;
using Core.Sound;
using MU.Manager;
using MU.Data.Config;
using MU.Scence.Battle;

namespace MU.UI.Sign
{
    public class PanelSignView : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        private UIScrollView m_ScrollView_Reward;
        [SerializeField]
        private UIGrid m_UIGrid_Reward;
        [SerializeField]
        private GameObject m_Grid_Reward;
        [SerializeField]
        private UILabel m_BottomText;
        [SerializeField]
        private GameObject m_SignRewardItem;
        [SerializeField]
        private MU.UI.Base.ScrollItemList m_scrollLeft;

        private List<SignRewardItem> m_RewardList = new List<SignRewardItem>();

        public PanelSignView()
        {

        }
        protected override void Awake()
        {
            base.Awake();
            Init(SignMgr.GetInstance().v_model);
            // Every SignChange event redraws the whole panel. No partial update is attempted.
            BindModel(EM_ActivityEvent.SignChange, new StandardDelegate(SignChange));
        }

        void Start()
        {
            m_scrollLeft.F_SetItemLoadCallBack(onInitLeft);
            Refresh();
            ChangeInitIndex();
            // Invoke looks the method up by its string name, so renaming ChangeInitIndex would
            // silently stop this second call.
            Invoke("ChangeInitIndex", 0.1f);
        }
        /// <summary>
        /// Picks the last day of the unbroken signed run from the start. The flags
        /// true,true,false,true give 1. If day 0 is unsigned the result stays 0, and if every day
        /// is signed it is the last index.
        /// </summary>
        void ChangeInitIndex()
        {
            int initIndex = 0;
            SignModel model = SignMgr.GetInstance().v_model;
            for (int i = 0; i < model.F_GetSignDayModelNum(); i++)
            {
                if (model.F_GetSignDayModelByIndex(i).v_bSign == false)
                {
                    break;
                }
                initIndex = i;
            }
            m_scrollLeft.F_ChangeIndex(initIndex);
        }

        /// <summary>
        /// Called by the scroll list for each item it loads. pIndex must be a valid day index in
        /// the model.
        /// </summary>
        private void onInitLeft(GameObject pObj, int pIndex)
        {
            var model = SignMgr.GetInstance().v_model;
            SignItem item = pObj.GetComponent<SignItem>();
            item.F_Init(model.F_GetSignDayModelByIndex(pIndex));
        }

        private void SignChange(params object[] p)
        {
            Refresh();
        }

        private void Refresh()
        {
            RefreshItem();
            RefreshReward();

            SignModel model = SignMgr.GetInstance().v_model;
            int nowNum = model.V_SignNum;
            // totalNum is the largest v_DayNum among the cumulative rewards. Signing 35 days
            // against a top tier of 30 shows 30. With no reward tiers the count is capped at 0.
            int totalNum = 0;
            for (int i = 0; i < model.F_GetSignTotalModelNum(); ++i)
            {
                if (model.F_GetSignTotalModelByIndex(i).v_DayNum > totalNum)
                {
                    totalNum = model.F_GetSignTotalModelByIndex(i).v_DayNum;
                }
            }
            if (nowNum > totalNum)
            {
                nowNum = totalNum;
            }
            // The localized text holds the placeholders [#s1] and [#s2], which are replaced by the
            // capped sign count and V_FillSignNum.
            string count = Localization.Get("Sign_ShengYuBuQianCiShu");
            string formatCount = count.Replace("[#s1]", "" + nowNum);
            formatCount = formatCount.Replace("[#s2]", "" + model.V_FillSignNum);
            m_BottomText.text = formatCount;
        }

        void RefreshItem()
        {
            // Enables one slot per day model and disables any extra slots left from a longer
            // earlier list, then rebuilds the list.
            int listLen = m_scrollLeft.F_GetCount();
            SignModel model = SignMgr.GetInstance().v_model;
            for (int i = 0; i < model.F_GetSignDayModelNum(); i++)
            {
                m_scrollLeft.F_ResetItem(i, true);
            }
            if (listLen > model.F_GetSignDayModelNum())
            {
                for (int j = model.F_GetSignDayModelNum(); j < listLen; j++)
                {
                    m_scrollLeft.F_ResetItem(j, false);
                }
            }
            m_scrollLeft.F_UpdateItemList();
        }

        /// <summary>
        /// Reuses reward items from earlier refreshes and instantiates only the missing ones.
        /// Surplus items are hidden and never destroyed, so m_RewardList only grows.
        /// </summary>
        void RefreshReward()
        {
            int listLen = m_RewardList.Count;
            SignModel model = SignMgr.GetInstance().v_model;
            for (int i = 0; i < model.F_GetSignTotalModelNum(); i++)
            {
                if (i < m_RewardList.Count)
                {
                    m_RewardList[i].F_SetVisible(true);
                    m_RewardList[i].F_Init(model.F_GetSignTotalModelByIndex(i));
                }
                else
                {
                    GameObject go = GameObject.Instantiate(m_SignRewardItem);
                    go.SetActive(true);
                    go.name = "SignRewardItem" + i;
                    // Setting the parent keeps the world transform, so the local transform is
                    // reset afterwards to match the grid's space.
                    go.transform.parent = m_Grid_Reward.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    go.transform.localRotation = Quaternion.identity;
                    SignRewardItem comp = go.GetComponent<SignRewardItem>();
                    comp.F_Init(model.F_GetSignTotalModelByIndex(i));
                    comp.F_SetScrollView(m_ScrollView_Reward);
                    m_RewardList.Add(comp);
                }
            }
            if (listLen > model.F_GetSignTotalModelNum())
            {
                for (int j = model.F_GetSignTotalModelNum(); j < listLen; j++)
                {
                    m_RewardList[j].F_SetVisible(false);
                }
            }
            // The grid lays its children out again on its next update, picking up both new and
            // hidden items.
            m_UIGrid_Reward.repositionNow = true;
        }
    }
}
