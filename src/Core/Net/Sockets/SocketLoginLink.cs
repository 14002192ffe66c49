using MU.Common;
using MU.Scence.GameLogin;
using MU.Scence.GameResDownLoad;
using MU.Scence.GameSelCharacter;

namespace Core.Net.Sockets
{
	// What a connection sends once it is up. Kept apart from the socket code so the sockets build
	// on their own; the login classes are the callers' (LoginNetLogic, SelNetLogic).
	public partial class ByteSocket
	{
		partial void F_LinkedLogin(bool pIsLogin)
		{
			// A login while the player is still in the login phase (login screen or role select,
			// GameResDownLoadMgr.V_IsInLogin) or is switching to / back from a cross server; once in
			// the game, a reconnect is a relink of the same session.
			LoginMgr login = LoginMgr.GetInstance();
			if (pIsLogin || GameResDownLoadMgr.GetInstance().V_IsInLogin || login.isCrossServerLogin
				|| login.isCrossServerLoginBack != 0 || Util.V_WantToConnectLadder != 0)
			{
				// Version report, then the account / platform / GM / cross-server login.
				login.V_NetLogic.F_GetAccountInfo();
			}
			else
			{
				// A relink: version report, then the login by session id.
				SelCharacterMgr.GetInstance().V_SelNetLogic.F_ReqReLogin();
			}
		}
	}

	public partial class LightSocket
	{
		partial void F_LinkedReLogin(bool pIsLogin)
		{
			if (!pIsLogin)
			{
				SelCharacterMgr.GetInstance().V_SelNetLogic.F_ReqReLoginAttack();
			}
			else
			{
				// The first connect to a cross server (CrossServerNetLogic's ResLoginReady) logs in with its key.
				MU.Scence.Battle.CrossServerMgr.GetInstance().V_NetLogic.F_ReqCrossWorldLogin();
			}
		}
	}
}
