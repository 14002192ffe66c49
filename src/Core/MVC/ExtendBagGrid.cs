using Core.Net.Sockets;
using Core.Panel;
using MU.Bag;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using UnityEngine;

namespace Core.MVC
{
    /// <summary>
    /// 开启格子 window (EM_WinType.WinExtendBag): opened from a locked cell of the bag (type 1) or of
    /// the store (type 2). It shows how many cells open up to the clicked one, what that costs and
    /// the exp / max HP the opening gives (rows of q_backpack_grid, key "type_grid"), and on
    /// confirm sends the open request; the server's result updates BagModel / StoreModel.
    /// Cells count from 1: with N open cells the first locked cell is N + 1.
    /// </summary>
    public class ExtendBagGrid : BaseWindow
    {
        public const int TYPE_BAG = 1;
        public const int TYPE_STORE = 2;

        [SerializeField]
        private UILabel m_NumLabel;
        [SerializeField]
        private UILabel m_CostLabel;
        [SerializeField]
        private UILabel m_ExpLabel;
        [SerializeField]
        private UILabel m_HpLabel;
        [SerializeField]
        private UIButton m_OkBtn;

        private int m_Grid;
        private int m_Type;
        private int m_OpenNum;
        private long m_Cost;

        public int V_OpenNum { get { return m_OpenNum; } }
        public long V_Cost { get { return m_Cost; } }

        protected override void Start()
        {
            base.Start();
            if (m_OkBtn != null)
            {
                EventDelegate.Add(m_OkBtn.onClick, F_OnClickOk);
            }
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinExtendBag;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        /// <summary>
        /// pGrid: the clicked locked cell; pCellNum: cells already open; pType: 1 bag, 2 store.
        /// </summary>
        public void F_Init(int pGrid, int pCellNum, int pType)
        {
            m_Grid = pGrid;
            m_Type = pType;
            m_OpenNum = Mathf.Max(1, pGrid - pCellNum);
            m_Cost = 0;
            long exp = 0;
            long hp = 0;
            for (int grid = pGrid - m_OpenNum + 1; grid <= pGrid; grid++)
            {
                CBackpackGrid cfg = DBMgr.GetInstance().V_ItemConfigDB.GetPackGridConfig(pType + "_" + grid);
                if (cfg == null || cfg.q_backpack_q_grid != pType + "_" + grid)
                {
                    continue;
                }
                m_Cost += cfg.q_cost;
                exp += cfg.q_exp;
                hp += cfg.q_maxhp;
            }
            if (m_NumLabel != null)
            {
                m_NumLabel.text = m_OpenNum.ToString();
            }
            if (m_CostLabel != null)
            {
                m_CostLabel.text = m_Cost.ToString();
            }
            if (m_ExpLabel != null)
            {
                m_ExpLabel.text = exp.ToString();
            }
            if (m_HpLabel != null)
            {
                m_HpLabel.text = hp.ToString();
            }
        }

        /// <summary>
        /// Refused (the buy-gold panel opens instead, as in the other gold checks) when the player's gold does not cover the cost.
        /// </summary>
        public void F_OnClickOk()
        {
            if (!BagMgr.GetInstance().V_BagModel.F_ChechGoldEnough(m_Cost))
            {
                UIManager.GetInstance().F_ShowBuyGoldPanel(delegate (EM_AlertType type, object[] para)
                {
                }, false);
                return;
            }
            if (m_Type == TYPE_STORE)
            {
                BagMgr.GetInstance().V_StoreNetLogic.F_ReqOpenStoreGrid(m_Grid);
            }
            else
            {
                ReqOpenCellMessage req = new ReqOpenCellMessage();
                req.cellId = m_Grid;
                SocketManager.GetInstance().F_SendMsg(req);
            }
            OnClickCloseBtn();
        }
    }
}
