namespace MU.Scence.Battle.Logic
{
	using Core.Net.Sockets;
	using MU.Data.Net;
	using MU.Entity;
	using MU.Manager;
	using MU.Scence.Battle.Model;

	/// <summary>
	/// Network side of the settings: a changed system setting (reminders, do-not-disturb span) goes to the
	/// server as ReqSaveSystemSet 720220 (type + text) and the reminder settings come as ResSystemSet 700050;
	/// the client-kept server-save values (CSettingConfigDB) go as one "key=value\n..." text in
	/// ReqChangeSetting 511217 and come back in ResChangeSetting 511219; phone verification is
	/// ReqImproveData 103214 / ResImproveData 103215.
	/// </summary>
	public class SystemSettingNetLogic
	{
		public void F_InitEvent()
		{
			MessagePool.GetInstance().F_Register(511219, typeof(ResChangeSettingMessage), OnResChangeSetting);
			MessagePool.GetInstance().F_Register(700050, typeof(ResSystemSetMessage), OnResSystemSet);
			MessagePool.GetInstance().F_Register(103215, typeof(ResImproveDataMessage), OnResImproveData);
		}

		/// <summary>
		/// The reminder settings the settings window's reminder tab shows: whether reminders are on, when they
		/// run out, each activity's and boss's switch (value 1 = on) and the do-not-disturb span. The span and
		/// switches are set before the on/off state, whose event makes the tab read them all again.
		/// </summary>
		private void OnResSystemSet(Message msg)
		{
			ResSystemSetMessage res = (ResSystemSetMessage)msg;
			SystemSettingModel model = SystemSettingMgr.GetInstance().V_Model;
			for (int i = 0; i < res.activity.Count; i++)
			{
				model.F_ChangeRemindState(res.activity[i].type, res.activity[i].value == 1);
			}
			for (int i = 0; i < res.boss.Count; i++)
			{
				model.F_ChangeRemindState(res.boss[i].type, res.boss[i].value == 1);
			}
			model.V_ShunDisturb = res.shunDisturb;
			model.V_LostTime = res.overdueTime;
			model.V_IsRemindOpen = res.privateSet != 0;
		}

		/// <summary>
		/// Phone verification result (ReqImproveData 103214 answered by ResImproveData 103215): 3 = verified, the
		/// reward can be claimed; 2 = the reward was claimed. WinMobileAttestation and the main UI's icon follow it.
		/// </summary>
		private void OnResImproveData(Message msg)
		{
			ResImproveDataMessage res = (ResImproveDataMessage)msg;
			User user = BattleMgr.GetInstance().V_UserModel;
			if (!string.IsNullOrEmpty(res.phone))
			{
				user.V_AttestationPhone = res.phone;
			}
			user.V_AttestationResult = res.result;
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
		/// Phone verification as ReqImproveData 103214 (an 11-digit number; empty to claim the reward); the
		/// answer is ResImproveData 103215.
		/// </summary>
		public void F_ReqMobileAttestation(string phone)
		{
			ReqImproveDataMessage msg = new ReqImproveDataMessage();
			msg.phone = phone;
			SocketManager.GetInstance().F_SendMsg(msg);
		}
	}
}
