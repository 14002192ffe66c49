/*
 * Shows the VIP privilege tips for one VIP level in a window. The caller stores the level with
 * F_SetVipLevel before Start runs. Start then looks up that level's VIP config record, puts its
 * tips text in the label and resizes the label by the text's line count.
 */
using UnityEngine;
using MU.Define;
using Core.Panel;
using MU.Scence.Battle.Model;
using MU.Common;
using MU.Manager;

namespace MU.UI
{
    public class WinVipPrivilege : BaseWindow
    {
        [SerializeField]
        private UILabel m_VipDesc;

        private int m_VipLevel;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinVipPrivilege;
        }

        protected override void Start()
        {
            base.Start();

            // The lookup uses m_VipLevel as it stands when Start runs, so a level set later is not
            // shown, and an unset level looks up id 0. If no record is found, the label is left
            // unchanged.
            MU.Data.Config.CVip _vipInfo = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId(m_VipLevel);
            if (_vipInfo != null)
            {
                m_VipDesc.text = _vipInfo.q_vip_tips;
                Util.CalculateLabelSize(m_VipDesc, VipModel.GetStringLineNumber(_vipInfo.q_vip_tips), 5);
            }
        }

        public void F_SetVipLevel(int pLevel)
        {
            m_VipLevel = pLevel;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }
    }
}
