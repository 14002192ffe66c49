using System;
using Core.Asset;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle.EntityView;
using MU.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MU.Scence.Battle
{
	/// <summary>
	/// Holds the battle scene's views under the UI root (the joystick, the scene camera, the
	/// user's view) and loads the map scenes; kept by BattleMgr as V_AllViewMgr.
	/// </summary>
	public class AllViewMgr : MonoBehaviour
	{
		/// <summary>
		/// The main UI's joystick; null until the main UI has put it here.
		/// </summary>
		public Joystick V_Joystick;
		public SceneCameraMgr V_SceneCameraMgr;
		public UserView V_UserView;
		public Transform V_HeadTextRoot;

		/// <summary>
		/// The map whose scene is loaded (0 before the first map).
		/// </summary>
		public int V_LoadedMapId;

		/// <summary>
		/// Loads the scene of map pMapId (its scene bundle first, when there is one); the
		/// MapAllLoadingFinish event tells the listeners once the scene is in.
		/// </summary>
		public void F_PreLoadMap(int pMapId)
		{
			string sceneName = DBMgr.GetInstance().V_MapConfigDB.F_GetMapResNameById(pMapId);
			if (string.IsNullOrEmpty(sceneName))
			{
				Debuger.LogError("地图资源不存在：" + pMapId);
				return;
			}
			AssetManager.GetInstance().F_LoadScene(sceneName, delegate (bool success)
			{
				SceneManager.LoadScene(sceneName);
				V_LoadedMapId = pMapId;
				EventMgr.GetInstance().RaiseEvent(EM_EventType.MapAllLoadingFinish.ToString(), new object[] { pMapId });
			});
		}

		/// <summary>
		/// Removes the views of the map being left; the user's own view goes too when pCleanUser.
		/// </summary>
		public void F_ClearMapView(bool pCleanUser)
		{
			if (V_Joystick != null)
			{
				V_Joystick.Reset();
			}
			if (pCleanUser && V_UserView != null)
			{
				Destroy(V_UserView.gameObject);
				V_UserView = null;
			}
		}

		/// <summary>
		/// After a plot: the scene camera follows the user again.
		/// </summary>
		public void F_ClearPlot()
		{
			if (V_SceneCameraMgr != null)
			{
				V_SceneCameraMgr.F_ResetCameraToUser();
			}
		}
	}
}
