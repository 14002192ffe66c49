/*
 * Offers a VIP trial in a window. Start shows the renewal description from the VIP config record
 * with id 1, whatever item was set, and resizes the label by its line count. F_SetVipItemId stores
 * the bag item that F_OnTry later asks the server to use.
 */
using UnityEngine;
using MU.Define;
using Core.Panel;
using MU.Scence.Battle.Model;
using MU.Common;
using MU.Manager;

namespace MU.UI
{
    public class WinVipTry : BaseWindow
    {
        [SerializeField]
        private UILabel m_Desc;

        private long m_VipItemId;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinVipTry;
        }

        protected override void Start()
        {
            base.Start();

            // The record id here is the literal 1, not a value passed to the window, so every
            // opening shows the same description.
            MU.Data.Config.CVip _vipInfo = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId(1);
            if (_vipInfo != null)
            {
                m_Desc.text = _vipInfo.q_renew_desc;
                Util.CalculateLabelSize(m_Desc, VipModel.GetStringLineNumber(_vipInfo.q_renew_desc), 5);
            }
        }

        public void F_SetVipItemId(long pId)
        {
            m_VipItemId = pId;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        public void F_OnTry()
        {
            // This sends a request to use one unit of the stored item, which is 0 if
            // F_SetVipItemId was never called. The window then closes right away, without waiting
            // for the request's outcome.
            MU.Bag.BagMgr.GetInstance().V_BagpackNetLogic.F_RequestUseBatches(m_VipItemId, 1);
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinVipTry);
        }
    }
}
