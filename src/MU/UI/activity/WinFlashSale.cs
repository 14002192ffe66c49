/*
 * Flash-sale window that forwards list data, purchase results and stock-count refreshes to a
 * PanelFlashSale supplied through F_SetFlashSalePanel. Until a panel has been set, each forwarding
 * method does nothing, so data that arrives earlier is dropped rather than queued. Opening plays
 * the top-window effect.
 */
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Common;
using MU.Data.Net;
using MU.Manager;
using MU.Scence.Battle;

namespace MU.UI.activity
{
    /// <summary>
    /// 限时抢购界面。
    /// </summary>
    public class  WinFlashSale :BaseWindow
    {
        /// <summary>
        /// Assigned from outside rather than serialized; it stays null until F_SetFlashSalePanel is
        /// called.
        /// </summary>
        private PanelFlashSale  m_FlashSalePanel;
        protected override void Start() 
        {
            base.Start();
            
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinFlashSale;
        }

        public override bool F_CheckCanOpen()
        {
            ShowTopWindowEffect();
            return true;

        }

        public void F_SetFlashSalePanel(PanelFlashSale panel)
        {
            m_FlashSalePanel = panel;
        }

        /// <summary>
        /// 限时抢购信息。
        /// </summary>
        public void F_OnFlashSaleInfo(ResMSGoodsListMessage info)
        {
            if (null != m_FlashSalePanel)
            {
                m_FlashSalePanel.F_RefreshList(info);
            }
        }

        public void F_OnFlashSaleBuyResult(int id, int num)
        {
            if (null != m_FlashSalePanel)
            {
                m_FlashSalePanel.F_OnFlashSaleBuyResult(id, num);
            }
        }

        /// <summary>
        /// Both lists go to the panel untouched, with no check of their lengths here.
        /// </summary>
        public void F_OnRefreshNum(List<int> ids, List<int> nums)
        {
            if (null != m_FlashSalePanel)
            {
                m_FlashSalePanel.F_OnRefreshNum(ids, nums);
            }
        }
    }
}
