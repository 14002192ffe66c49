/*
 * Lets the player name and request a new guild. Start reads the allowed name length range from a
 * global config entry and subscribes to the guild model's create-result message. F_CreateGuild
 * checks the name length and the player's money before it sends the request, and
 * ResGuildCreateResult handles the reply, with m_bCreate linking the two.
 */
namespace MU.UI.Guild
{
    using Core.Panel;
    using System;
    using UnityEngine;

    public class WinGuildCreateView : BaseWindow
    {
        [SerializeField]
        private UIInput m_GuildName;
        [SerializeField]
        private UILabel m_CreateRequest;
        /// <summary>
        /// Set once a create request is sent and cleared when its result arrives; while it is set,
        /// F_CreateGuild does nothing.
        /// </summary>
        private bool m_bCreate;
        private int m_minLength;
        private int m_maxLength;

        protected override void Start()
        {
            base.Start();
            this.Init(MU.Guild.GuildMgr.GetInstance().v_model);
            base.BindModel(MU.Define.EM_GuildModelMsg.ResGuildCreateResultMessage, new Core.MVC.Notifier.StandardDelegate(this.ResGuildCreateResult));
            EventDelegate.Add(this.m_GuildName.onSubmit, new EventDelegate.Callback(this.OnInputChange));
            MU.Data.Config.CGlobal globalConfig = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(0x31d);
            if ((globalConfig != null) && !string.IsNullOrEmpty(globalConfig.q_string_value))
            {
                // The value holds min and max joined by '_', so "2_12" gives a range of 2 to 12.
                // Without the entry both stay 0, and any name whose length is above 0 fails the
                // length check.
                string[] strArray = globalConfig.q_string_value.Split(new char[] { '_' });
                this.m_minLength = Convert.ToInt32(strArray[0]);
                this.m_maxLength = Convert.ToInt32(strArray[1]);
            }
        }

        public override bool F_CheckCanOpen()
        {
            base.ShowSecondLevelWindowEffect();
            return true;
        }

        public void F_CreateGuild()
        {
            if (!this.m_bCreate)
            {
                int nameLength = MU.Common.Util.GetNameLength(this.m_GuildName.value);
                // Both bounds are inclusive, and the length comes from Util.GetNameLength rather
                // than string.Length.
                if (nameLength > this.m_maxLength || nameLength < this.m_minLength)
                {
                    Core.Panel.UIManager.GetInstance().F_ShowSystemMsgTips(0x18ab2);
                }
                else
                {
                    long userMoney = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(MU.Define.EM_Property.MONEY);
                    MU.Data.Config.CGlobal globalConfig = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(0x159);
                    // With less money than this entry's q_int_value, no request is sent; a tip for
                    // the money item that lists ways to obtain it opens instead.
                    if (userMoney >= globalConfig.q_int_value)
                    {
                        MU.Guild.GuildMgr.GetInstance().v_net.F_ReqCreateGuildMessage(this.m_GuildName.value);
                        this.m_bCreate = true;
                    }
                    else
                    {
                        MU.Data.Config.CItem item = MU.Manager.DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(MU.Common.UtilItem.MONEY_ITEM_MODELID, 0);
                        MU.Property.CPackItem data = new MU.Property.CPackItem(item);
                        UtilTip.F_ShowTip(data, new object[] { MU.Define.EM_ItemTipType.WaysForAchieving });
                    }
                }
            }
        }

        public override MU.Define.EM_WinType F_GetWinType()
        {
            return MU.Define.EM_WinType.GuildCreate;
        }

        public void OnInputChange()
        {
        }

        private void ResGuildCreateResult(params object[] p)
        {
            if (this.m_bCreate)
            {
                byte createResult = (byte) p[0];
                // A positive result closes the window; otherwise the window stays open, and the
                // flag clears either way so the player can retry.
                if (createResult > 0)
                {
                    this.OnClickCloseBtn();
                }
                this.m_bCreate = false;
            }
        }
    }
}
