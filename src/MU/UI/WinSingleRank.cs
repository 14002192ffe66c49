/*
 * Shows one leaderboard and loads it page by page. Start binds to the activity model's Rank event
 * and requests the first 20 entries for V_RankType. refreshRank redraws the items, titles and the
 * player's own rank when data for that type arrives, and dragging to the bottom requests the next
 * 20. Items are filled on demand through onInititem from the model's list for its current rank
 * type.
 */
using MU.Common;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI
{
    public class WinSingleRank : Core.Panel.BaseWindow
    {
        [SerializeField]
        private UILabel m_headLabel;
        [SerializeField]
        private GameObject m_normalTitle;
        [SerializeField]
        private GameObject m_hideTitle;
        [SerializeField]
        private UILabel m_valueTypeLabel;
        [SerializeField]
        private ScrollItemList m_scrollList;
        [SerializeField]
        private ScrollViewFlag m_drag;
        [SerializeField]
        private UILabel m_myselfRankLabel;

        public int V_RankType = 1;
        /// <summary>
        /// End of the last page request, or -1 when none is pending; refreshRank sets it back to -1
        /// whenever data arrives.
        /// </summary>
        private int m_preMax = -1;

        protected override void OnDestroy()
        {
            base.OnDestroy();
            UnBindModel(EM_ActivityEvent.Rank, refreshRank);
            ActivityMgr.GetInstance().V_Model.F_ClearRankInfo();
        }

        private void refreshRank(params object[] pParam)
        {
            var model = ActivityMgr.GetInstance().V_Model;

            // Events that arrive while the model's current rank type differs from this window's
            // type are ignored.
            if (model.V_CurrentRankType != V_RankType)
            {
                return;
            }
            m_preMax = -1;
            var list = model.V_RankInfo[model.V_CurrentRankType];
            for (int i = 0; i < list.Count; i++)
            {
                m_scrollList.F_ResetItem(i, true);
            }
            switch (model.V_CurrentRankType)
            {
                // Rank type 100 shows the alternative title row in place of the normal one.
                case 100:
                    m_normalTitle.SetActive(false);
                    m_hideTitle.SetActive(true);
                    break;
                default:
                    m_normalTitle.SetActive(true);
                    m_hideTitle.SetActive(false);
                    break;
            }
            m_scrollList.F_UpdateItemList();
            m_headLabel.text = Localization.Get("design_rank_type" + model.V_CurrentRankType);
            var rank = model.V_MyRankInfo[model.V_CurrentRankType];
            // A rank of 0 shows a second localized text in place of a number.
            if (rank == 0)
            {
                m_myselfRankLabel.text = Localization.Get("design_rank_desc4") + Localization.Get("design_rank_desc5");
            }
            else
            {
                m_myselfRankLabel.text = Localization.Get("design_rank_desc4") + rank;
            }
            m_valueTypeLabel.text = Localization.Get("design_rank_spe_desc" + model.V_CurrentRankType);
        }

        protected override void Start()
        {
            base.Start();
            Init(ActivityMgr.GetInstance().V_Model);
            BindModel(EM_ActivityEvent.Rank, refreshRank);
            EventDelegate.Add(V_OnEffectFinish, onEffFinish);
            m_scrollList.F_SetItemLoadCallBack(onInititem);
            m_drag.V_OnDragBottom = onDragEnd;
            // The first page uses start 0 and end 20. V_RankType must be set through F_SetRankType
            // before Start runs for a different board to load.
            ActivityMgr.GetInstance().V_NetLogic.F_ReqRankInfo(V_RankType, 0, 20);
        }

        private void onDragEnd()
        {
            ActivityModel model = (ActivityModel)_bindModel;

            if (model == null || model.V_CurrentRankType <= -1)
                return;
            int allNum = model.V_RankInfo[model.V_CurrentRankType].Count;
            // Example: with 20 entries loaded and m_preMax at -1, a drag requests 20 to 40 and
            // sets m_preMax to 40. A second drag before the reply fails the check (40 <= 20) and
            // sends nothing. The reply's refreshRank resets m_preMax, so the next drag requests
            // from the new count.
            if (m_preMax <= allNum)
            {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqRankInfo(model.V_CurrentRankType, allNum, allNum + 20);
                m_preMax = allNum + 20;
            }
        }
        private void onInititem(GameObject obj, int index)
        {
            SingleRankItem item = obj.GetComponent<SingleRankItem>();
            var model = ActivityMgr.GetInstance().V_Model;
            // Item indexes at or past the loaded count are left unfilled.
            if (model.V_RankInfo[model.V_CurrentRankType].Count <= index)
            {
                return;
            }
            item.F_MsgIn(model.V_RankInfo[model.V_CurrentRankType][index]);
        }

        private void onEffFinish()
        {

        }

        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();
        }
        public void F_SetRankType(int pType)
        {
            V_RankType = pType;
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinSingleRank;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

    }
}
