/*
 * Opens web views from cross-server global config entries. The guess button fills entry 116's
 * string with account and character fields, and the live button opens entry 117's string as it is.
 * Either button does nothing when its entry is missing.
 */
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.GameLogin;
using MU.Scence.GameLogin.Model;
using MU.Tool;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.TitansWar 
{
	public class PanelTitansGuess : BaseTabPanel
	{

		public UIButton m_btnGuess;
		public UIButton m_btnLive;

		protected override void Awake ()
		{
			base.Awake ();
			Init (TitansWarMgr.GetInstance ().V_Model);
			EventDelegate.Add(m_btnGuess.onClick,()=> {
				CCrossworldGlobal globalInfo = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(116);
				if(globalInfo == null)
				{
					return;
				}

				AccoutModle accountInfo = LoginMgr.GetInstance().V_AccoutInfo;
				User user = BattleMgr.GetInstance().V_UserModel;
				// The template receives pid, gid, uid, server id, role id, name and token as {0}
				// to {6} in that order.
				string url = string.Format(globalInfo.q_string_value, accountInfo.V_Pid,accountInfo.V_Gid,accountInfo.V_Uid,user.V_ServerId,user.V_ID,user.V_Name,accountInfo.V_Token);
				PhoneHelper.GetInstance().F_ShowWebView(url, "1");
			});
			EventDelegate.Add(m_btnLive.onClick,()=>{
				CCrossworldGlobal globalInfo = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(117);
				if(globalInfo != null)
				{
					PhoneHelper.GetInstance().F_ShowWebView(globalInfo.q_string_value, "1");
				}
			});

		}

	}
}
