/*
 * Lazily created singleton that loads and caches assets by path. F_GetAsset records each request
 * as an AssetConfigItem in m_AssetPool. Async requests wait until OnEnterFrame runs
 * CheckLoadingRes every fifth frame; it starts at most three pending loads under a size cap, then
 * ages out idle finished entries. GetAssetPath and FindAssetPath turn a logical path into an
 * existing file by trying versioned and group folders and several extensions. Scenes live in a
 * separate pool with one slot per EM_ABType, and common bundles load in coroutines that share one
 * completion callback.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MU.Define;
using MU;
using MU.Manager;
using MU.Tool;

namespace Core.Asset {
	// 资源管理.
	public class AssetManager {
		// 资源池内存大小.
		private const int m_PoolSize = 13;
		// 最大同时加载资源个数.
		private const int m_MaxLoadNum = 3;
		// 实例对象.
		private static AssetManager _instance = null;
		// 清楚的时间标准.
		public static int CLEAR_TIME = 12;
		// 清除间隔.
		public static int CLEAR_INTER_TIME = 2;
		// 清除次数
		public static int CLEAR_ONECE = 3;
		// 用单个文件加载.
		public static bool bFileLoad = true;
		// 当同时加载2个以上大场景时调用
		public static bool V_LoadingScene = false;
		// 支持的文件类型.
		public static string[] m_FileType = { ".prefab", ".txt", ".unity", ".ttf", ".otf", ".xml", ".ogg", ".mp3" , ".overrideController" };
		// 是否释放资源.
		public bool AllowUnload;
		// 公共资源包已经加载的个数.
		private int m_CommonLoadedNum = 0;  
		// 公共资源包需要加载的个数.
		private int m_NeedCommonLoadNum = 0; 
		// 公共回调.
		private VoidDelegate m_CommonLoadCallback = null;
		// 上次清理时间.
		private float lastCleanTime;
		// 资源池.
		private Dictionary<string, AssetConfigItem> m_AssetPool = new Dictionary<string, AssetConfigItem>();
		// 预先加载的列表.
		private List<string> m_prepareList = new List<string>();
		// 大场景资源池.
		private Dictionary<EM_ABType, AssetConfigItem> m_AssetBundlePool = new Dictionary<EM_ABType, AssetConfigItem>();

		/// <summary>
		/// Scratch list holding a snapshot of pool keys, so CheckNeedCleanResPool can remove
		/// entries from m_AssetPool while it walks them.
		/// </summary>
		List<string> PoolItem = new List<string>();
		// 异步加载的最大数据量.
		public int V_MaxLoadSize = int.MaxValue;

		/// <summary>
		/// Scratch list that CheckLoadingRes refills on each pass with the keys of entries that are
		/// neither finished nor started.
		/// </summary>
		List<string> CanStartLoad = new List<string>();

		private AssetManager() {
			// The per-frame hook is registered only when the instance is first created, so the
			// loading and cleanup passes start with the first GetInstance call.
			EnterFrameManager.GetInstance().Register(OnEnterFrame);
		}

		// 实例.
		public static AssetManager GetInstance() {
			if (_instance == null) {
				_instance = new AssetManager();
			}

			return _instance;
		}

		// 获得资源.
		public void F_GetAsset(string assetPath ,Action<UnityEngine.Object> callback, bool Async = true, bool IsInstantiate = true, bool IsPrepareRes = false, bool IsNeedFast = false, bool forceCallBack = false, bool needDepend = false) {
			if(string.IsNullOrEmpty(assetPath)) {
				return;
			}
			F_GetAsset(assetPath, callback, typeof(GameObject), Async, IsInstantiate, IsPrepareRes, IsNeedFast, forceCallBack, needDepend);
		}

		public void F_GetAssetAndCheckPool(string assetPath ,Action<UnityEngine.Object> callback, bool Async, bool IsInstantiate = true, bool IsPrepareRes = false, bool IsNeedFast = false, bool ForceCallBack = false, bool needDepend = false) {
			if(string.IsNullOrEmpty(assetPath)) {
				return;
			}

			if (callback != null) {
				// A pooled object is only looked for when there is a callback to receive it; on a
				// hit the callback gets the reused object and no load is queued.
				GameObject go = EntityPool.GetInstance().CheckOut(assetPath);
				if (go != null) {
					callback(go);
					return;
				}
			}
			F_GetAsset(assetPath, callback, typeof(GameObject), Async, IsInstantiate, IsPrepareRes, IsNeedFast, ForceCallBack, needDepend);
		}

		public void F_RemoveCallback(string assetPath, Action<UnityEngine.Object> callback) {
			if (m_AssetPool.ContainsKey(assetPath)) {
				AssetConfigItem item = m_AssetPool[assetPath];
				item.F_RemoveFinshFun(callback);
			}
		}

		// 获得资源.
		// @assetPath：资源路径.
		// @callback：资源获取完成后回调.
		// @type：资源类型.
		// @Async：异步加载.
		// @needFast：优先加载，即放到加载列表的最前面.
		public void F_GetAsset(string assetPath, Action<UnityEngine.Object> callback, Type type, bool Async = true, bool IsInstantiate = true, bool IsPrepareRes = false, bool IsNeedFast = false, bool forceCallBack = false, bool needDepend = false) {
			Debuger.Log("------- F_GetAsset :" + assetPath);
			if (string.IsNullOrEmpty(assetPath)) {
				Debuger.LogError("F_GetAsset assetPath == NULL");
				return;
			}
			if (callback == null) {
				Debuger.LogError("加载成功反馈函数不可为空");
				return;
			}
			// Paths in m_prepareList are skipped by cleanup until F_CleanPrepareRes empties the
			// list.
			if (IsPrepareRes && !m_prepareList.Contains(assetPath)) {
				m_prepareList.Add(assetPath);
			}
			if (m_AssetPool.ContainsKey(assetPath)) {
				AssetConfigItem item = m_AssetPool[assetPath];
				// A path maps to a single pool entry, so a request for the same path with a
				// different type is logged and dropped, and its callback is never called.
				if (item.V_ResType != type) {
					Debuger.LogError("同一个资源为何请求加载的类型不一致？资源路径：" + assetPath);
					return;
				}
				// Refreshing the request time restarts the CLEAR_TIME age that cleanup measures,
				// and the instantiate flag is overwritten for every waiting callback.
				item.V_LastRequestTime = Time.realtimeSinceStartup;
				item.V_IsInstantiate = IsInstantiate;
				item.F_AddFinshFun(callback);
				// If the entry has already finished loading, the new callback is served at once
				// rather than waiting for a later frame.
				if (item.V_IsResFinsh) {
					item.F_SendFinshEvent();
				}
				
			} else {//资源池不存在
				AssetConfigItem item = new AssetConfigItem();
				item.V_AssetPath = assetPath;
				item.V_UseAsync = Async;
				item.V_ResType = type;
				item.V_IsInstantiate = IsInstantiate;
				item.V_IsPrepareRes = IsPrepareRes;
				item.V_IsNeedFast = IsNeedFast;
				item.V_ForceCallBack = forceCallBack;
				item.V_LoadDependence = needDepend;
				item.F_AddFinshFun(callback);
				item.V_LastRequestTime = Time.realtimeSinceStartup;

				if (m_AssetPool.ContainsKey(assetPath)) {
					Debuger.LogError("资源池中已经存在" + assetPath + "这里注意");
					return;
				}

				// A synchronous request starts loading at once and is not added to m_AssetPool, so
				// later requests for the same path create a new entry. An async one is only stored
				// here, and CheckLoadingRes starts it later.
				if (!Async) {
					item.F_StartLoadRes(new System.Action(ResLoadFinsh));
				} else {
					m_AssetPool.Add(assetPath, item);
				}
			}
		}

		private void OnEnterFrame()
		{
			// Loading and cleanup checks run on every fifth frame only, e.g. frames 5, 10 and 15.
			if(Time.frameCount%5==0)
				CheckLoadingRes();
		}


		public static string GetAssetPath(string strPath, bool bAbFile, bool bEnFile, bool bImage, bool bResPath) {
			string strUrl = strPath;
			// With bResPath set, the path comes back unchanged. Otherwise it is lowercased and
			// four folders are tried in order: group/version, version, group, then the root. The
			// two group folders are tried only outside the inner-test group. The first hit wins.
			if (!bResPath) {
				strUrl = strPath.ToLower();
				string strTestPath = string.Empty;
				string strTestUrl = string.Empty;
				if (VersionManager.V_ResGid != EM_Group.EM_Group_InnerTest) { // 外网测试包.
					strTestPath = PathHelper.GetInstance().F_PathCombineRes(VersionManager.V_ResGid + "/" + VersionManager.V_CurVersion + "/" + strUrl);
					strTestUrl = FindAssetPath(strTestPath, bAbFile, bEnFile, bImage);
					if (!string.IsNullOrEmpty (strTestUrl)) {
						strUrl = strTestUrl;
						return strUrl;
					}
				}	

				strTestPath = PathHelper.GetInstance().F_PathCombineRes(VersionManager.V_CurVersion + "/" + strUrl);
				strTestUrl = FindAssetPath(strTestPath, bAbFile, bEnFile, bImage);
				if (!string.IsNullOrEmpty (strTestUrl)) {
					strUrl = strTestUrl;
					return strUrl;
				}

				if (VersionManager.V_ResGid != EM_Group.EM_Group_InnerTest) { // 外网测试包.
					strTestPath = PathHelper.GetInstance().F_PathCombineRes(VersionManager.V_ResGid + "/" + strUrl);
					strTestUrl = FindAssetPath(strTestPath, bAbFile, bEnFile, bImage);
					if (!string.IsNullOrEmpty (strTestUrl)) {
						strUrl = strTestUrl;
						return strUrl;
					}
				}	

				strTestPath = PathHelper.GetInstance().F_PathCombineRes(strUrl);
				strTestUrl = FindAssetPath(strTestPath, bAbFile, bEnFile, bImage);
				if (!string.IsNullOrEmpty (strTestUrl)) {
					strUrl = strTestUrl;
					return strUrl;
				}
			}

			// When no candidate exists, the result is the lowercased path with no extension, so
			// callers must check that the file exists.
			return strUrl;
		}
	
		public static string FindAssetPath(string strPath, bool bAbFile, bool bEnFile, bool bImage) {
			// Lookup order is .assetbundle (if bAbFile), then .png and .jpg (if bImage), then
			// .bytes (if bEnFile). Reaching the end returns an empty string.
			if (bAbFile && PathHelper.GetInstance().F_CheckFileExists(strPath + ".assetbundle")) {
				return strPath + ".assetbundle";
			} else if (bImage) {
				if (PathHelper.GetInstance().F_CheckFileExists(strPath + ".png")) {
					return strPath + ".png";
				} else if (PathHelper.GetInstance().F_CheckFileExists(strPath + ".jpg")) {
					return strPath + ".jpg";
				}
			}

			if (bEnFile && PathHelper.GetInstance().F_CheckFileExists(strPath + ".bytes")) {
				return strPath + ".bytes";
			}

			return string.Empty;
		}

		// 加载场景.
		public void F_LoadScene(string assetPath, Action<bool> callBack) {
			string strPath = "wholescene/" + assetPath.ToLower();

			// If GetAssetPath finds no file, it returns a path without an extension, so the
			// existence check falls back to the streaming-assets bundle.
			string pPath = GetAssetPath(strPath, true, true, false, false);
			if (!PathHelper.GetInstance().F_CheckFileExists(pPath)) {
				pPath = PathHelper.GetInstance().F_PathCombineStreamFile(strPath + ".assetbundle", bFileLoad);
			}

			// 删除不用的场景.
			AssetConfigItem pCurScene = null;
			if (m_AssetBundlePool.ContainsKey(EM_ABType.Scence)) {
				pCurScene = m_AssetBundlePool[EM_ABType.Scence];
			}
			// A different scene in the slot is cleaned before being replaced. Asking for the scene
			// already held reports success at once and loads nothing.
			if (pCurScene != null && pCurScene.V_AssetPath != strPath) {
				pCurScene.F_CleanScene();
			} else if (pCurScene != null && pCurScene.V_AssetPath == strPath) {
				if (callBack != null) {
					callBack(true);
				}
				return;
			}

			AssetConfigItem pCfgItem = new AssetConfigItem();
			pCfgItem.V_AssetPath = strPath;
			m_AssetBundlePool[EM_ABType.Scence] = pCfgItem;

			// 加载.
			pCfgItem.F_AsyncLoadLev(strPath, pPath, callBack);

		}

		// 加载公共资源包.
		// 共用资源的资源包与资源池无关,它们应该一直存在,直到进入主界面时才会删除.
		// 资源包命名：包括根节点的名字和预制名.
		public void F_LoadCommonAb(AbXmlConfig vb, VoidDelegate loadedCommonCallback)  {
			// m_CommonLoadedNum counts coroutines started, not finished, so after one call with a
			// non-empty list, any later call gets its callback at once.
			if (m_CommonLoadedNum > 0) {
				loadedCommonCallback();
				return;
			}

			m_CommonLoadCallback = loadedCommonCallback;
			// m_NeedCommonLoadNum is set before any coroutine starts, so LoadCommon counts down
			// from the full list size.
			m_NeedCommonLoadNum = vb.V_CommonAbList.Count;
			for (int i = 0; i < vb.V_CommonAbList.Count; i ++) {
				CoroutineManager.StartCoroutine(LoadCommon(vb.V_CommonAbList[i]));
				m_CommonLoadedNum ++;
			}
			// Runs once every common bundle has finished loading, or at once when the list is
			// empty.
			if (m_NeedCommonLoadNum == 0) {
				m_CommonLoadCallback = null;
				loadedCommonCallback();
			}
		}

		// 资源清理.
		private void CheckNeedCleanResPool() {
			// CLEAR_INTER_TIME spaces passes by game time, while entry age is measured in real
			// time against CLEAR_TIME.
			if (Time.time < lastCleanTime + CLEAR_INTER_TIME) {
				return;
			}
			int iClear = 0;
			
			if (m_AssetPool.Count > 0 ) {
				PoolItem.Clear();
				PoolItem.AddRange (m_AssetPool.Keys);
				AssetConfigItem config = null;
				float realTime = Time.realtimeSinceStartup;
				for (int i = 0, imax = PoolItem.Count; i < imax; i++) {
					if (m_prepareList.Contains(PoolItem[i])) {
						continue;
					}
					config = m_AssetPool [PoolItem [i]];
					// Only finished entries idle for more than CLEAR_TIME seconds are considered.
					// A reference count of zero cleans all resources, a negative one unloads them,
					// and a positive one keeps the entry. Async entries are kept while
					// V_LoadingScene is set.
					if ( realTime - config.V_LastRequestTime > CLEAR_TIME && config.V_IsResFinsh) {
						if (config.V_iRefCount == 0) {
							if (config.V_UseAsync && V_LoadingScene) {
								continue;
							}
							++iClear;
							config.CleanAllRes ();
							m_AssetPool.Remove (PoolItem [i]);
						} else if( config.V_iRefCount < 0) {
							++iClear;
							config.UnloadAllRes ();
							m_AssetPool.Remove (PoolItem [i]);
						}
					}
				}
			}

			lastCleanTime = Time.time;
		}

		public void UnloadUnusedAssets() {
			Resources.UnloadUnusedAssets ();
		}

		// 资源加载完成.
		private void ResLoadFinsh() {
			
		}

		// 检测加载.
		private void CheckLoadingRes() {
			
			CanStartLoad.Clear ();
			AssetConfigItem config = null;
			bool bNeedClear = false;
			var itor = m_AssetPool.GetEnumerator ();
			int iCurLoadSize = 0;
			while (itor.MoveNext ()) {
				config = itor.Current.Value;
				// Unstarted fast entries go to the front, so with fast entries A then B the order
				// is B, A. Started ones add their V_Size to the load already in flight.
				if (!config.V_IsResFinsh) {
					if (!config.V_IsStart) {
						if (config.V_IsNeedFast) {
							CanStartLoad.Insert (0, itor.Current.Key);
						} else {
							CanStartLoad.Add (itor.Current.Key);
						}	
					} else {
						iCurLoadSize += config.V_Size;
					}
				}
			}
			itor.Dispose ();

			// If loads in flight already reach V_MaxLoadSize, nothing new starts. With the default
			// int.MaxValue, only the limit of three per pass applies.
			if (iCurLoadSize >= V_MaxLoadSize)
				return;

			// At most m_MaxLoadNum entries from the front of CanStartLoad are started per pass,
			// stopping early once the summed size reaches V_MaxLoadSize.
			for (int i = 0; i < m_MaxLoadNum; i++) {
				if (i < CanStartLoad.Count) {
					config = m_AssetPool [CanStartLoad [i]];
					if (config != null) {
						if(!config.V_IsResFinsh) {
							bNeedClear = true;
							config.F_StartLoadRes(new System.Action(ResLoadFinsh));
							iCurLoadSize += config.V_Size;
							if (iCurLoadSize >= V_MaxLoadSize)
								break;
						}
					}
				}
			}
			// Cleanup only runs on passes that started at least one load.
			if (bNeedClear) {
				CheckNeedCleanResPool ();
			}
		
		}

		// 从公共ab包里面加载资源.
		private IEnumerator LoadCommon(string assetPath) {
			string filePath = PathHelper.GetInstance().F_PathCombineRes(assetPath);
			// A bundle in the resource folder takes priority over the copy in streaming assets.
			if (PathHelper.GetInstance().F_CheckFileExists(filePath + ".assetbundle")) 
			{
				filePath += ".assetbundle";
			} else 
			{
				filePath = PathHelper.GetInstance().F_PathCombineStream(assetPath + ".assetbundle");
			}
			
			WWW www = new WWW(PathHelper.GetInstance().F_AddFilePro(filePath));
			yield return www;
			
			// Raw .assetbundle bytes are loaded as is. If that download fails, a .bytes file is
			// fetched and run through Encrypt.F_Decryption before loading.
			if (string.IsNullOrEmpty (www.error)) 
			{
				AssetBundle ab = AssetBundle.LoadFromMemory (www.bytes);
				if (ab != null) 
				{
					Debuger.Log ("公用资源包加载成功：" + assetPath);
				}
				if (www != null) { www.Dispose (); }
			} else 
			{
				filePath = PathHelper.GetInstance().F_PathCombineRes(assetPath);
				if (PathHelper.GetInstance().F_CheckFileExists(filePath + ".bytes")) 
				{
					filePath += ".bytes";
				} else 
				{
					filePath = PathHelper.GetInstance().F_PathCombineStream(assetPath + ".bytes");
				}				
				
				www = new WWW(PathHelper.GetInstance().F_AddFilePro(filePath));
				yield return www;
				if (string.IsNullOrEmpty (www.error)) 
				{					
					byte[] result = Encrypt.F_Decryption(www.bytes);					
					AssetBundle ab = AssetBundle.LoadFromMemory (result);
					if (ab != null) 
					{
						Debuger.Log ("公用资源包加载成功：" + assetPath);
					}
					if (www != null) { www.Dispose (); }
				} else {
					Debuger.LogError("公用资源包加载失败：" + assetPath);
				}
			}
			// The count goes down whether the load succeeded or failed. The callback is cleared
			// before it is called, so it runs only once, when the last coroutine finishes.
			m_NeedCommonLoadNum--;
			if (m_NeedCommonLoadNum <= 0 && m_CommonLoadCallback != null) {
				VoidDelegate cb = m_CommonLoadCallback;
				m_CommonLoadCallback = null;
				cb();
			}
		}

		// 获取大场景资源包.
		public AssetConfigItem F_GetAssetBundleItemInfo(EM_ABType pABType) {
			if (m_AssetBundlePool.ContainsKey(pABType) && m_AssetBundlePool != null) {
				return m_AssetBundlePool[pABType];
			} 
			return null;
		}

		public AssetConfigItem F_GetAssetBundleItem(string strPath) {
			if (m_AssetPool.ContainsKey (strPath)) {
				return m_AssetPool [strPath];
			}
			return null;
		}

		// 清理预先加载.
		public void F_CleanPrepareRes() {
			m_prepareList.Clear();
		}

		// 手动判断资源池是否存在资源.
		public bool F_IsPoolExitsRes(string pRes) {
			if (m_AssetPool.ContainsKey (pRes))
				return true;
			return false;
		}


		public void F_ReleaseAsset(string strPath)
		{
			if (m_AssetPool.ContainsKey(strPath))
			{
				// Release is delegated to the pool entry; an unknown path is ignored. AssetNode
				// calls this when its object is destroyed.
				m_AssetPool[strPath].F_Release();
			}
		}
	}
}
