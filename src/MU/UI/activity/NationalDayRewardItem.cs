/*
 * An item icon for one Hai point reward tier. F_Init fills the icon, count and bind flag from the
 * item config, stores the tier id and the points needed, and maps an integer state to the
 * get-state marks. Clicking a claimable tier with a positive id checks the NationalDayHai function
 * and that the bag has a free slot, then sends the award request. A click in any other state goes
 * to the base icon's click.
 */
using Core.Panel;
using MU.Bag;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Tool;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.activity
{
    public class NationalDayRewardItem : ItemIconBase
    {

        /// <summary>
        /// Mirrors the integer state passed to F_Init. Values outside 0 to 2 show neither mark and
        /// do not count as CanGet.
        /// </summary>
        private enum EM_GetState
        {
            CanNotGet = 0,
            CanGet = 1,
            HasGet = 2
        }
        [SerializeField]
        private GameObject m_HasGetMark;
        [SerializeField]
        private GameObject m_CanGetMark;
        [SerializeField]
        private UILabel m_HaiPointLabel;
		private int m_Id;
		private int m_NeedPoint;
        private EM_GetState m_State;

        protected override void Awake()
        {
            base.Awake();            
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public void F_Init(NationalHaiItemConfig cfg, int id, int state, int needPoint)
        {
            F_Refresh(cfg.ItemId);
            F_SetNum(cfg.num);
            F_SetBind(cfg.bind > 0);
			m_Id = id;
			m_NeedPoint = needPoint;
            // The localized format gets needPoint as its only argument; for example, 300 fills the
            // format's first slot.
            m_HaiPointLabel.text = string.Format(Localization.Get("design_hai_jindu2"), needPoint);
            m_State = (EM_GetState)state;
            // CanNotGet shows neither mark, since only CanGet and HasGet have their own marks.
            m_CanGetMark.SetActive(m_State == EM_GetState.CanGet);
            m_HasGetMark.SetActive(m_State == EM_GetState.HasGet);
        }
        
        protected override void OnClick()
        {
            // A CanGet tier never reaches base.OnClick, so its click always means claim. With m_Id
            // of zero or below, the click does nothing.
            if(m_State == EM_GetState.CanGet)
            {
                if(m_Id > 0)
                {
                    if(!FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.NationalDayHai))
                    {
                        var msg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(999036);
                        if (msg != null)
                        {
                            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { msg.q_system_message });
                        }
                        return;
                    }
                    // One free slot is enough here. The request passes false with the tier id,
                    // where the point-row claim passes true.
                    if(BagMgr.GetInstance().V_BagModel.F_GetPackSpace() > 0)
                    {
                        ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityNationalHaiPointAwardMessage(false, m_Id);
                    }
                    else
                    {
                        // With a full bag, the 278001 message is shown if configured and nothing
                        // is sent.
                        var msg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(278001);
                        if(msg != null)
                        {
                            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { msg.q_system_message });
                        }
                    }
                }
            }
            else
            {
                base.OnClick();
            }
        }
    }

}
