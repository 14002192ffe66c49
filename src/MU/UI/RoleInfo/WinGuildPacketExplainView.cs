/*
 * Shows the red packet explanation text, with a fixed opening line followed by a line that depends
 * on the guild's recorded charge total. Awake asks the server for the extra info, and Start binds
 * GuildRadPacketExtraInfo so the reply rebuilds the text. Start also renders once immediately from
 * whatever the model already holds.
 */
using UnityEngine;
using MU.Define;
using MU.UI.Base;
using MU.Data.Config;
using MU.Data.Net;
using Core.Panel;
using MU.Guild;
using MU.Base.Guild;

namespace MU.UI.RoleInfo
{
    public class WinGuildPacketExplainView : Core.Panel.BaseWindow
    {
        [SerializeField]
        UILabel m_txt_info;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildPacketExplain;
        }

        protected override void Awake()
        {
            base.Awake();
            GuildMgr.GetInstance().v_net.F_ReqRedPacketExtraInfoMessage();
        }

        protected override void Start()
        {
            base.Start();
            Init(GuildMgr.GetInstance().v_model);
            this.BindModel(EM_GuildModelMsg.GuildRadPacketExtraInfo, RefreshInfo);
            // Renders once right away so the label is filled before the server reply arrives.
            RefreshInfo(new object[0]);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
           
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
   
        }

        void RefreshInfo(params object[] obj)
        {
            // With no charge recorded, HongBaoTip_27 is used as is.
            string sTemp = Localization.Get("HongBaoTip_27");
            if(GuildMgr.GetInstance().v_model.V_GuildPacket.m_ChargeSum > 0)
            {
                int iNext = GuildMgr.GetInstance().v_model.V_GuildPacket.F_GetRedPacketNextChargeValue();
                // With charges present, a next value of zero or less selects HongBaoTip_4; a
                // positive one is formatted into HongBaoTip_3.
                if(iNext <= 0)
                {
                    sTemp = Localization.Get("HongBaoTip_4");
                }
                else
                {
                    sTemp = string.Format(Localization.Get("HongBaoTip_3"), iNext);
                }

                
            }
            m_txt_info.text = Localization.Get("HongBaoTip_1") + sTemp; 
        }
    }
}
