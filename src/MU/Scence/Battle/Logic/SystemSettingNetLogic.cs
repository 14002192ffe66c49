namespace MU.Scence.Battle.Logic
{
	using Core.Net.Sockets;
	using MU.Data.Net;
	using MU.Manager;

	/// <summary>
	/// Network side of the settings: a changed system setting (reminders, do-not-disturb span) goes to the
	/// server as ReqSaveSystemSet (type + text); the client-kept server-save values (CSettingConfigDB) go
	/// as one "key=value\n..." text in ReqChangeSetting 511217 and come back in ResChangeSetting 511219.
	/// </summary>
	public class SystemSettingNetLogic
	{
		public void F_InitEvent()
		{
			MessagePool.GetInstance().F_Register(511219, typeof(ResChangeSettingMessage), OnResChangeSetting);
		}

		/// <summary>The server's copy of the saved values (sent at login and after a change) replaces the local ones.</summary>
		private void OnResChangeSetting(Message msg)
		{
			ResChangeSettingMessage res = (ResChangeSettingMessage)msg;
			DBMgr.GetInstance().V_SettingConfigDB.F_AnalysisSaveInfo(res.setting);
		}

		/// <summary>type 1 = a reminder switch ("id;0|1"), 2 = a remind item, 100 = the do-not-disturb span.</summary>
		public void F_ChangeSystemSetting(int type, string value)
		{
			ReqSaveSystemSetMessage msg = new ReqSaveSystemSetMessage();
			msg.type = type;
			msg.systemSet = value;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqSaveServerInfo(string txts)
		{
			ReqChangeSettingMessage msg = new ReqChangeSettingMessage();
			msg.setting = txts;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		/// <summary>
		/// Phone verification (an 11-digit number; empty to claim the reward). The client files hold no request
		/// message for it, so nothing can be sent; the window stays as it is.
		/// </summary>
		public void F_ReqMobileAttestation(string phone)
		{
			Debuger.LogError("SystemSettingNetLogic: no request message for phone verification in the client files");
		}
	}
}
