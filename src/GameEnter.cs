using UnityEngine;
using Core.Panel;
using Core.Timer;
using Core.Sound;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.GameResDownLoad.View;

/// <summary>
/// Added by HotGameStart.load() to the first scene's "GameEnter" root. Creates the game's services
/// in the order later code needs them, ticks the ones that are not MonoBehaviours, and starts the
/// resource download view.
/// </summary>
public class GameEnter : MonoBehaviour
{
	void Awake()
	{
		// Windows live under this root; it outlives the login, role and map scenes.
		DontDestroyOnLoad(gameObject);
		CoroutineManager.V_Host = this;

		DBMgr.GetInstance().F_CreateSettingConfigDB();
		VersionManager.Init();
		VersionManager.InitLocalization();

		Transform uiRoot = transform.Find("AllUIViewRoot");
		CWinList winList = uiRoot.gameObject.AddComponent<CWinList>();
		winList.F_InitWinInfo();
		UIManager.GetInstance().F_SetWinList(winList);

		// CWinList.F_ShowWin reads BattleMgr.V_AllViewMgr before opening any window. The battle views
		// stand in the world (map units, as the motors and the scene's taps read them), outside the
		// UI root's scaling.
		GameObject allView = new GameObject("AllViewMgr");
		allView.transform.parent = transform;
		BattleMgr.GetInstance().V_AllViewMgr = allView.AddComponent<AllViewMgr>();

		SoundManager.GetInstance().F_CreatSoundList(transform);
		ArViewMgr.F_GetInstance().F_CreateArViewList(transform);

		gameObject.AddComponent<ResDownloadView>();
	}

	void Update()
	{
		TimerHeap.Tick();
		EnterFrameManager.GetInstance().F_Update();
	}

	void OnApplicationFocus(bool isFocus)
	{
		EventMgr.GetInstance().RaiseEvent(EM_EventType.ApplicationFocus.ToString(), new object[] { isFocus });
	}
}
