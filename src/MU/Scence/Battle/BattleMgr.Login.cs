using Core.Net.Sockets;
using Core.Panel;
using MU.Manager;
using MU.Define;
using MU.Scence.GameLogin;
using UnityEngine.SceneManagement;

namespace MU.Scence.Battle
{
	/// <summary>
	/// Leaving the game: logout to the login window and the switch to another role.
	/// </summary>
	public partial class BattleMgr
	{
		/// <summary>
		/// Logs out: the socket is closed without the relink that a socket error would start,
		/// the battle data is cleaned and the login scene and window come back.
		/// </summary>
		public void F_LoginOutCleanRes(bool pCloseSocket = false)
		{
			LoginMgr.GetInstance().V_NetLogic.F_StopCheckNet();
			LoginMgr.GetInstance().V_NetLogic.F_CleanAutoLink();
			if (pCloseSocket)
			{
				LoginMgr.GetInstance().V_NetLogic.V_CloseSocketHandle = true;
				SocketManager.GetInstance().F_CloseSocketCon(false);
			}
			LoginMgr.GetInstance().V_NetLogic.V_IsEnterGame = false;
			LoginMgr.GetInstance().V_AccoutInfo.V_logining = false;
			F_ChangeRoleCleanRes();
			V_IsFirstEnterGame = true;
			UIManager.GetInstance().F_CloseAllAlert();
			UIManager.GetInstance().F_CloseOpenWin();
			SceneManager.LoadScene("mgame_dljm");
			UIManager.GetInstance().F_ShowWin(EM_WinType.LoginView, false);
		}

		/// <summary>
		/// Back to role selection: the connection is made again with the saved login name; the
		/// server's role list (100101) then loads the character-select scene.
		/// </summary>
		public void F_ChangeRole()
		{
			LoginMgr.GetInstance().V_NetLogic.F_StopCheckNet();
			LoginMgr.GetInstance().V_NetLogic.F_CleanAutoLink();
			LoginMgr.GetInstance().V_NetLogic.V_CloseSocketHandle = true;
			SocketManager.GetInstance().F_CloseSocketCon(false);
			F_ChangeRoleCleanRes();
			UIManager.GetInstance().F_CloseOpenWin();
			string loginName = DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.LoginName);
			LoginMgr.GetInstance().V_NetLogic.V_CloseSocketHandle = false;
			LoginMgr.GetInstance().V_NetLogic.F_UserLogin(loginName, true);
		}
	}
}
