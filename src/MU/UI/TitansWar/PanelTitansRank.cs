/*
 * Season rank panel for the Titans war that gives the shared season-rank base class its data and
 * requests. Each override reads the Titans war manager's model or forwards to its net logic. Awake
 * binds model events for cross-server rank, session list, score and own-rank changes to the base
 * class's refresh handlers.
 */
using System;
using System.Collections.Generic;
using static Core.MVC.Notifier;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using Object = UnityEngine.Object;

namespace MU.UI.TitansWar
{
    /// <summary>
    /// 泰坦排行界面
    /// </summary>
    public class PanelTitansRank : PanelSeasonRankBase
    {
        public PanelTitansRank()
        {
        }

        /// <summary>
        /// 初始化事件注册
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            // Registers the Titans war model before binding its events.
            Init(TitansWarMgr.GetInstance().V_Model);

            BindModel(EM_TitansWarEventType.CrossServerRankRefresh, refreshRank);
            BindModel(EM_TitansWarEventType.SessionListRefresh, updateSession);
            BindModel(EM_TitansWarEventType.MyScoreRefresh, UpdateSeasonScore);
            BindModel(EM_TitansWarEventType.MyRankChange, UpdateMyRank);

            v_RankType = 2;
        }

        protected override List<SessionInfo> GetSeasonList()
        {
            //pData是Session的列表
            List<SessionInfo> pData = TitansWarMgr.GetInstance().V_Model.V_SessionList;
            return pData;
        }

        protected override List<CrossServerRankInfo> GetRankList()
        {
            //pData是CrossServerRankInfo的列表
            List<CrossServerRankInfo> pData = TitansWarMgr.GetInstance().V_Model.V_CrossServeRankList;
            return pData;
        }

        protected override int GetCurSeason()
        {
            // Returns -1 as the season while the panel message has not arrived, and the base class
            // receives that value in place of a real season.
            ResMobaMainPanelMessage panelInfo = TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo;
            if (panelInfo != null)
            {
                return panelInfo.season;
            }
            return -1;
        }

        protected override int GetMyScore()
        {
            var score = TitansWarMgr.GetInstance().V_Model.V_ScoreInfo;
            if (score != null)
            {
                return score.score;
            }
            // A missing score record is reported as a score of 0.
            return 0;
        }

        protected override void F_ReqSeasonLadderScoreMsg(int seasonId)
        {
            TitansWarMgr.GetInstance().V_NetLogic.F_ReqSeasonLadderScoreMessage(seasonId);
        }

        protected override void F_ReqRankList(int seasonId, int startIndex, int endIndex, long roleId)
        {
            TitansWarMgr.GetInstance().V_NetLogic.F_ToReqRankList(seasonId, startIndex, endIndex, roleId);
        }

        protected override void F_ToReqSessionList()
        {
            TitansWarMgr.GetInstance().V_NetLogic.F_ToReqSessionList();
        }
    }
}
