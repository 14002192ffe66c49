/*
 * Shows a small tip with an item's icon, name and description, read from the item config by id. It
 * closes through the base window's close-button handler.
 */
using System; 
using MU.UI.Base; 
using UnityEngine; 
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Data.Config;
using MU.Data.Net;
using MU.Entity;

namespace MU.UI.Tip
{
    public class WinCompaTips : Core.Panel.BaseWindow
    {
        [SerializeField]
        MU.UI.Base.ItemIconBase m_IconShow;
        [SerializeField]
        UILabel m_NameLabel;
        [SerializeField]
        UILabel m_TipLabel;
        protected override void Start()
        {
            base.Start();
        }

        public void F_Refreh(int pItemId)
        {
            CItem pItemCfg = MU.Manager.DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(pItemId, 0);
            // An id with no config leaves the tip's current name, icon and text unchanged.
            if (pItemCfg != null)
            {
                this.m_NameLabel.text = pItemCfg.q_name;
                this.m_IconShow.F_Refresh(pItemCfg);
                // Turns literal backslash-n pairs in config text into real line breaks.
                this.m_TipLabel.text =pItemCfg.q_describe.Replace("\\n","\n");
            }
        }
        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinCompaTips;
        }

        public void OnClickClose()
        {
            this.OnClickCloseBtn();
        }
    }
}
