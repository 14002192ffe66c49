/*
 * Holds the main UI's feature panels as inspector references and gives read-only access to five of
 * them. It also shows three panels on demand: the dungeon detail, the twilight temple info and the
 * fore-open tips. Each show method activates the panel's object first and then hands it data, so
 * the panel fills while active; only the fore-open tips have a matching close.
 */
using MU.Data.Net;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// The feature panels that live in the main UI.
    /// </summary>
    public partial class MainUIView
    {
        [SerializeField]
        private PanelActivityIcon m_PanelActivityIcon;
        [SerializeField]
        private PanelHomeBossUI m_PanelHomeBossUI;
        [SerializeField]
        private PanelMainUITip m_PanelMainUITip;
        [SerializeField]
        private PanelRingChapter m_PanelRingChapter;
        [SerializeField]
        private PanelDungeonDetail m_DungeonDetail;
        [SerializeField]
        private PanelMainForeOpenTips m_PanelForeOpenTips;
        /// <summary>
        /// This panel has no getter; this file reaches it only through F_RefreshTwillightTempleTip.
        /// </summary>
        [SerializeField]
        private PanelTwillightTempleInfo m_PanelTwillightTempleInfo;

        public PanelActivityIcon V_PanelActivityIcon
        {
            get { return m_PanelActivityIcon; }
        }

        public PanelHomeBossUI V_PanelHomeBossUI
        {
            get { return m_PanelHomeBossUI; }
        }

        public PanelMainUITip V_PanelMainUITip
        {
            get { return m_PanelMainUITip; }
        }

        public PanelRingChapter V_PanelRingChapter
        {
            get { return m_PanelRingChapter; }
        }

        public PanelDungeonDetail V_DungeonDetail
        {
            get { return m_DungeonDetail; }
        }

        /// <summary>
        /// 显示副本信息
        /// </summary>
        public void F_RefreshDungeonInfo(DungeonBean pInfo)
        {
            m_DungeonDetail.gameObject.SetActive(true);
            m_DungeonDetail.F_RefreshDetail(pInfo);
        }

        /// <summary>
        /// 暮光神殿信息
        /// </summary>
        public void F_RefreshTwillightTempleTip(ResTempleInfoMessage pMsg)
        {
            m_PanelTwillightTempleInfo.gameObject.SetActive(true);
            // The bean goes to F_Refresh and the whole message to F_RefreshTip, so pMsg must be
            // non-null before bean is read.
            m_PanelTwillightTempleInfo.F_Refresh(pMsg.bean);
            m_PanelTwillightTempleInfo.F_RefreshTip(pMsg);
        }

        public void F_ShowPanelForeOpenTips(int pForeshowId)
        {
            m_PanelForeOpenTips.gameObject.SetActive(true);
            m_PanelForeOpenTips.F_Refresh(pForeshowId);
        }

        public void F_ClosePanelForeOpenTips()
        {
            // This only hides the panel, and the next F_ShowPanelForeOpenTips refreshes it with
            // its own id.
            m_PanelForeOpenTips.gameObject.SetActive(false);
        }
    }
}
