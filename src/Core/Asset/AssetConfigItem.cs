/*
 * Loads one asset for a path, synchronously or through coroutines, from a plain asset bundle, an
 * encrypted byte bundle, a png/jpg file, or Resources as a fallback, and hands it to registered
 * callbacks. Callers add callbacks with F_AddFinshFun and then call F_StartLoadRes. F_LoadRes
 * picks a loader by file extension, and each loader stores the result in ResGameObj and calls
 * F_SendFinshEvent, which passes the object, or an instance of it, to every callback and then
 * clears the list. Before a bundle load, BundleDepend can load the dependency bundles named in a
 * manifest, using static caches that every instance shares, so concurrent requests wait instead of
 * loading the same dependency twice. F_AsyncLoadLev loads scene bundles separately, and
 * CleanAllRes, UnloadAllRes and F_Release undo loads and reference counts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Core;
using Core.Timer;
using MU.Scence.GameResDownLoad;
using MU.Tool;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Core.Asset
{
    /// <summary>
    /// Each instance tracks one asset path, its load state, the bundle the asset came from, and the
    /// callbacks waiting for it.
    /// </summary>
    public class AssetConfigItem
    {
        /// <summary>
        /// Holds the loaded asset for normal loads; after a scene load it holds the AssetBundle
        /// itself, which F_CleanScene casts back.
        /// </summary>
        private UnityEngine.Object ResGameObj;
        /// <summary>
        /// The WWW download in flight. The main loaders, BundleDepend and the scene loader all
        /// reuse it, and each disposes it and sets it to null when done; F_GetItemLoadProg reads
        /// its progress.
        /// </summary>
        private WWW m_LoadBund;
        private AssetBundleCreateRequest m_Requst;
        private AssetBundleRequest m_AssetRequest;
        /// <summary>
        /// Bundle the current asset came from. SendObjToAction checks whether it is null to choose
        /// the AssetNode branch, and CleanAllRes and UnloadAllRes unload it.
        /// </summary>
        private AssetBundle m_AssetBundle;
        private bool m_IsSendingFinsh;
        /// <summary>
        /// Size of the asset file divided by 1000, filled in when V_AssetPath is set.
        /// </summary>
        public int V_Size;

        private string _AssetPath;
        public string V_AssetPath
        {
            get { return _AssetPath; }
            // Setting the path also caches its lowercase form and looks up the file size, trying
            // ".bytes" first and ".assetbundle" only when that returns 0. For example, a size of
            // 2,345,678 gives V_Size 2345, because integer division drops the remainder.
            set
            {
                _AssetPath = value;
                m_lowerPath = _AssetPath.ToLower();
                long lengthT = GameResDownLoadMgr.GetInstance().F_GetAssetSize(m_lowerPath + ".bytes");
                if (lengthT == 0)
                {
                    lengthT = GameResDownLoadMgr.GetInstance().F_GetAssetSize(m_lowerPath + ".assetbundle");
                }
                V_Size = (int)(lengthT / 1000);
            }
        }
        private string m_lowerPath;
        public bool  V_IsPrepareRes = false;
        public bool V_IsResFinsh = false;

        public Type V_ResType;

        public float V_LastRequestTime = 0;
        public bool V_IsNeedFast = false;
        public bool V_IsStart = false;
        public List<AssetConfigItem> V_ToLoadList = null;

        public List<Action<UnityEngine.Object>> m_OnResLoaded = new List<Action<UnityEngine.Object>>();

        public bool V_UseAsync = true;
        public bool V_IsInstantiate = true;
        /// <summary>
        /// Counts the instances handed out through the AssetNode branch of SendObjToAction;
        /// F_Release decrements it.
        /// </summary>
        private int m_iRefCount = 0;
        private bool m_bRef = false;
        public bool V_ForceCallBack = false;//强制回调，不管加载是否成功都回调回去
        public bool V_LoadDependence = false;//是否需要记载依赖包
        /// <summary>
        /// Returns -1 until SendObjToAction has instantiated a GameObject from a bundle at least
        /// once (m_bRef), and the live count after that.
        /// </summary>
        public int V_iRefCount
        {
            get
            {
                if (m_bRef)
                    return m_iRefCount;
                else
                    return -1;
            }
        }

        #region 加载与释放资源
        /// <summary>
        /// 完成事件需要在这里进行触发，用来更新资源加载管理中状态等
        /// </summary>
        /// <param name="pFinshFun"></param>
        public void F_StartLoadRes(Action pFinshFun)
        {
            // Clears the finished flag so anything polling V_IsResFinsh sees false until
            // F_SendFinshEvent sets it again.
            V_IsResFinsh = false;
            V_IsStart = true;

            F_LoadRes();
        }

        public void F_AddFinshFun(Action<UnityEngine.Object> pFinshFun)
        {
            // Duplicates are allowed; a callback added twice is called twice.
            m_OnResLoaded.Add(pFinshFun);
        }
        public void F_RemoveFinshFun(Action<UnityEngine.Object> callback)
        {
            // The Contains check skips unknown callbacks, and Remove takes out only the first
            // matching entry.
            if (callback != null && m_OnResLoaded.Contains(callback))
            {
                m_OnResLoaded.Remove(callback);
            }
        }

        void F_LoadRes()
        {
            // The async branch chooses a loader from realPath; the sync branch below resolves the
            // path again on its own.
            string realPath = AssetManager.GetAssetPath(V_AssetPath, true, true, true, false);
            if (V_UseAsync)
            {
                string path = string.Empty;
                // A file that exists is used under its own name, so its extension picks the
                // loader: for example, an existing ".png" goes to LoadBundleImpImage and an
                // existing ".bytes" goes to LoadBundleDecryptImp.
                if (PathHelper.GetInstance().F_CheckFileExists(realPath)) {
                    path = realPath;
                } else {
                    // The fallback path always ends in ".assetbundle", so a missing file always
                    // goes to LoadBundleImp.
                    path = PathHelper.GetInstance().F_PathCombineStreamFile(realPath, AssetManager.bFileLoad) + ".assetbundle";
                }

                if (path.EndsWith(".assetbundle"))
                {   //AB包
                    CoroutineManager.StartCoroutine(LoadBundleImp(path));
                }
                else if(path.EndsWith(".png") || path.EndsWith(".jpg"))
                {
                    CoroutineManager.StartCoroutine(LoadBundleImpImage(path));
                }
                else
                {
                    // Every other extension is treated as encrypted data that must be decrypted
                    // before it is opened as a bundle.
                    CoroutineManager.StartCoroutine(LoadBundleDecryptImp(path));
                }
            }
            else
            {   //同步加载
                // Unlike the async branch, the sync fallback always passes true to
                // F_PathCombineStreamFile instead of AssetManager.bFileLoad.
                if(!PathHelper.GetInstance().F_CheckFileExists(realPath))
                {
                    realPath = PathHelper.GetInstance().F_PathCombineStreamFile(realPath, true) + ".assetbundle";
                }
                try
                {
                    // Loading happens only when nothing is cached yet, so a second sync start
                    // reuses ResGameObj and only sends the finish event again.
                    if (ResGameObj == null)
                    {
                        m_AssetBundle = null;
                        m_AssetBundle = AssetBundle.LoadFromFile(realPath);
                        if (m_AssetBundle != null)
                        {
                            string[] strs = m_AssetBundle.GetAllAssetNames();
                            if (strs.Length > 0)
                                ResGameObj = m_AssetBundle.LoadAsset(strs[0]);

                            // Unload(false) frees the bundle's file data while keeping the asset
                            // already loaded into ResGameObj.
                            m_AssetBundle.Unload(false);
                        } else {
                            // When the bundle cannot be opened, the path is resolved again with
                            // the last flag set to true and loaded from Resources.
                            realPath = AssetManager.GetAssetPath(V_AssetPath, true, true, true, true);
                            ResGameObj = Resources.Load(realPath);
                            if (ResGameObj == null) {
                                Debuger.LogError("没有找到资源：" + realPath);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    Debuger.LogError("同步请求加载资源ab失败，路径：" + realPath);
                }
                // The finish event is sent even after a failure or exception; callbacks then
                // receive null only when V_ForceCallBack is set.
                F_SendFinshEvent();
            }
        }
        /// <summary>
        /// Resources fallback that the async loaders start when their file or bundle load fails; it
        /// also ends by sending the finish event.
        /// </summary>
        IEnumerator LoadResImp()
        {
            var realPath = AssetManager.GetAssetPath(V_AssetPath, true, true, true, true);

            ResourceRequest request = Resources.LoadAsync(realPath);
            yield return request;
            if(request.asset != null)
            {
                m_AssetBundle = null;
                ResGameObj = request.asset;
            }
            else
            {
                Debuger.LogError("请求加载资源为null，路径为：" + V_AssetPath);
            }

            F_SendFinshEvent();
        }

        IEnumerator LoadBundleDecryptImp(string path)
        {
            // Dependencies are awaited before the main download starts, so BundleDepend finishes
            // using the shared m_LoadBund before this method assigns it.
            if (V_LoadDependence)
            {
                //需要先加载依赖包
                yield return CoroutineManager.StartCoroutine(BundleDepend());
            }
            m_LoadBund = new WWW(PathHelper.GetInstance().F_AddFilePro(path));
            yield return m_LoadBund;
            if (m_LoadBund != null && string.IsNullOrEmpty(m_LoadBund.error))
            {
                //这里解密
                byte[] result = Encrypt.F_Decryption(m_LoadBund.bytes);
                // A failure to build a bundle from the decrypted bytes is only logged; ResGameObj
                // stays unset and the finish event still fires below.
                try
                {
                    m_AssetBundle = AssetBundle.LoadFromMemory(result);
                    if (m_AssetBundle != null)
                    {
                        string[] strs = m_AssetBundle.GetAllAssetNames();
                        // The first asset name in the bundle is taken as the asset to load.
                        ResGameObj = m_AssetBundle.LoadAsset(strs[0]);
                    }
                    else
                    {
                        Debuger.LogError("加载资源包为null，path:" + path);
                    }
                }
                catch
                {
                    if (m_LoadBund != null && m_LoadBund.assetBundle != null)
                    {
                        m_LoadBund.assetBundle.Unload(false);
                    }
                    Debuger.LogWarning("加载ab失败，路径为:" + path);
                }

                // Zeroes the decrypted buffer once the bundle has been built from it.
                Array.Clear(result, 0, result.Length);

                if (m_LoadBund != null)
                {
                    m_LoadBund.Dispose();
                    m_LoadBund = null;
                }

                // Sent only when the download itself succeeded; a download error skips it and
                // starts LoadResImp, which sends the event instead.
                F_SendFinshEvent();

            }
            else
            {
                Debuger.Log("streamingasset 目录下加载不到加密文件：" + path);
                CoroutineManager.StartCoroutine(LoadResImp());
            }
        }

        /// <summary>
        /// 异步加载ab包
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        IEnumerator LoadBundleImp(string path)
        {
            // Becomes true only after a bundle opens and the event is sent; otherwise the code at
            // the end falls back to Resources.
            bool bLoad = false;

            if (V_LoadDependence)
            {
                //需要先加载依赖包
                yield return CoroutineManager.StartCoroutine(BundleDepend());
            }

            // bFileLoad chooses a direct file read over a WWW download of the same path.
            if (AssetManager.bFileLoad)
            {
                m_Requst = AssetBundle.LoadFromFileAsync(path);
                yield return m_Requst;
                if (m_Requst != null && m_Requst.assetBundle != null)
                {
                    m_AssetBundle = m_Requst.assetBundle;
                    string[] strs = m_AssetBundle.GetAllAssetNames();
                    if (strs.Length > 0)
                    {
                        m_AssetRequest = m_AssetBundle.LoadAssetAsync(strs[0]);
                        yield return m_AssetRequest;
                        ResGameObj = m_AssetRequest.asset;
                    }
                    // The bundle stays open in m_AssetBundle so that SendObjToAction can decide
                    // whether to unload it after each callback.
                    F_SendFinshEvent();

                    m_Requst = null;
                    m_AssetRequest = null;
                    bLoad = true;
                }
            }
            else
            {
                m_LoadBund = new WWW(PathHelper.GetInstance().F_AddFilePro(path));
                yield return m_LoadBund;
                if (m_LoadBund != null && m_LoadBund.assetBundle != null && string.IsNullOrEmpty(m_LoadBund.error))
                {
                    m_AssetBundle = m_LoadBund.assetBundle;
                    string[] strs = m_AssetBundle.GetAllAssetNames();
                    if (strs.Length > 0)
                    {
                        m_AssetRequest = m_AssetBundle.LoadAssetAsync(strs[0]);
                        yield return m_AssetRequest;
                        ResGameObj = m_AssetRequest.asset;
                    }
                    F_SendFinshEvent();

                    if (m_LoadBund != null)
                    {
                        m_LoadBund.Dispose();
                        m_LoadBund = null;
                    }
                    m_AssetRequest = null;
                    bLoad = true;
                }
            }

            // Reached when the bundle could not be opened by either method; LoadResImp then loads
            // from Resources and sends the finish event.
            if (!bLoad)
            {
                Debuger.Log("streamingasset 目录下加载不到加密文件：" + path);
                CoroutineManager.StartCoroutine(LoadResImp());

            }


        }
        /// <summary>
        /// 异步加载ab包（图集）
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        IEnumerator LoadBundleImpImage(string path)
        {
            // The download of an image path may produce either a bundle or a plain texture, and
            // the checks below try them in that order.
            m_LoadBund = new WWW(PathHelper.GetInstance().F_AddFilePro(path));
            yield return m_LoadBund;
            if (m_LoadBund != null && m_LoadBund.assetBundle != null)
            {
                m_AssetBundle = m_LoadBund.assetBundle;
                string[] strs = m_AssetBundle.GetAllAssetNames();
                if (strs.Length > 0)
                {
                    ResGameObj = m_AssetBundle.LoadAsset(strs[0]);
                }
            }
            else if (m_LoadBund != null && m_LoadBund.texture != null)
            {
                // A raw png/jpg becomes a Texture2D; m_AssetBundle is not set, so SendObjToAction
                // takes its non-AssetNode branch.
                ResGameObj = m_LoadBund.texture;
            }
            else
            {
                Debuger.LogError("加载资源包为null，路径为:" + path);
            }
            // Sent on failure too, so waiting callers are always notified; they receive null only
            // when V_ForceCallBack is set.
            F_SendFinshEvent();

            if (m_LoadBund != null)
            {
                m_LoadBund.Dispose();
                m_LoadBund = null;
            }
        }


        //ab包依赖检测
        static AssetBundleManifest m_assetManifest = null;
        /// <summary>
        /// Dependency bundles opened by any instance, keyed by path without the ".assetbundle"
        /// suffix, and kept so later loads skip them.
        /// </summary>
        static Dictionary<string, AssetBundle> m_DependPacketDic = new Dictionary<string, AssetBundle>();
        /// <summary>
        /// Paths whose dependency load is in progress; other coroutines see the key and wait in
        /// WaitForLoadEnd instead of loading the bundle again.
        /// </summary>
        static Dictionary<string, bool> m_LoadDependPacket = new Dictionary<string, bool>();

        IEnumerator BundleDepend()
        {
            // The manifest is read once from the "ab" bundle and cached statically; if that file
            // is missing, no dependencies are loaded.
            if (m_assetManifest == null)
            {
                string abPath = PathHelper.GetInstance().F_PathCombineRes("ab");
                if (PathHelper.GetInstance().F_CheckFileExists(abPath))
                {
                    var fab = AssetBundle.LoadFromFile(abPath);
                    if (null != fab)
                    {
                        m_assetManifest = fab.LoadAsset("assetbundlemanifest") as AssetBundleManifest;
                    }
                }
            }

            if (null != m_assetManifest)
            {
                // The manifest is queried with the lowercased path plus the suffix: for example
                // "UI/Panel" becomes "ui/panel.assetbundle", and a dependency
                // "ui/common.assetbundle" becomes the key "ui/common".
                string[] dps = m_assetManifest.GetAllDependencies(V_AssetPath.ToLower() + ".assetbundle");
                if (null != dps && dps.Length > 0)
                {
                    for (int i = 0; i < dps.Length; ++i)
                    {
                        string strPath = dps[i].Replace(".assetbundle", string.Empty);

                        //查询依赖包是否被加载进场
                        AssetConfigItem AssetItem = AssetManager.GetInstance().F_GetAssetBundleItem(strPath);
                        // A dependency already managed as an AssetConfigItem by AssetManager is
                        // skipped; only one that AssetManager does not hold is loaded here.
                        if (AssetItem == null)
                        {
                            if (m_DependPacketDic.ContainsKey(strPath) && m_DependPacketDic[strPath] != null)
                            {
                                continue;
                            }
                            else
                            {
                                //防止被多次触发
                                if (m_LoadDependPacket.ContainsKey(strPath))
                                {
                                    // Another coroutine is loading this dependency, so this one
                                    // waits until the marker is removed and then moves on without
                                    // checking the result.
                                    yield return CoroutineManager.StartCoroutine(WaitForLoadEnd(strPath));

                                    continue;
                                }
                                else
                                    m_LoadDependPacket[strPath] = true;

                                // The same extension rule as F_LoadRes applies: an existing file
                                // keeps its extension, and a missing one becomes a stream path
                                // ending in ".assetbundle".
                                var AssetPath = AssetManager.GetAssetPath(strPath, true, true, false, false);
                                if (!PathHelper.GetInstance().F_CheckFileExists(AssetPath))
                                    AssetPath = PathHelper.GetInstance().F_PathCombineStreamFile(AssetPath, AssetManager.bFileLoad) + ".assetbundle";

                                if(AssetPath.EndsWith(".assetbundle"))
                                {
                                    if (AssetManager.bFileLoad)
                                    {
                                        var Requst = AssetBundle.LoadFromFileAsync(AssetPath);
                                        yield return Requst;
                                        if (Requst != null && Requst.assetBundle != null)
                                        {
                                            m_DependPacketDic[strPath] = Requst.assetBundle;
                                        }
                                        else
                                        {
                                            Debuger.LogError("加载非加密依赖File失败，路径为:" + strPath);
                                        }
                                    }
                                    else
                                    {
                                        // The instance's m_LoadBund is reused here; it is disposed
                                        // and cleared before the main load assigns it again.
                                        m_LoadBund = new WWW(PathHelper.GetInstance().F_AddFilePro(AssetPath));
                                        yield return m_LoadBund;
                                        if (m_LoadBund != null && m_LoadBund.assetBundle != null && string.IsNullOrEmpty(m_LoadBund.error))
                                        {
                                            m_DependPacketDic[strPath] = m_LoadBund.assetBundle;
                                        }
                                        else
                                        {
                                            Debuger.LogError("加载不加密依赖www失败，路径为:" + strPath);
                                        }
                                        if (m_LoadBund != null)
                                        {
                                            m_LoadBund.Dispose();
                                            m_LoadBund = null;
                                        }
                                    }
                                }
                                else if(AssetPath.EndsWith(".bytes"))
                                {
                                    m_LoadBund = new WWW(PathHelper.GetInstance().F_AddFilePro(AssetPath));
                                    yield return m_LoadBund;
                                    if (m_LoadBund != null && string.IsNullOrEmpty(m_LoadBund.error))
                                    {
                                        // Encrypted dependency: the bytes are decrypted, opened
                                        // from memory, and the buffer is zeroed afterwards.
                                        byte[] result = Encrypt.F_Decryption(m_LoadBund.bytes);
                                        try
                                        {
                                            AssetBundle ab = AssetBundle.LoadFromMemory(result);
                                            if (ab != null)
                                            {
                                                m_DependPacketDic[strPath] = ab;
                                            }
                                            else
                                            {
                                                Debuger.LogError("加载加密依赖资源包为null，path:" + strPath);
                                            }
                                        }
                                        catch
                                        {
                                            if (m_LoadBund != null && m_LoadBund.assetBundle != null)
                                            {
                                                m_LoadBund.assetBundle.Unload(false);
                                            }
                                            Debuger.LogError("加载加密依赖ab失败，路径为:" + strPath);
                                        }

                                        Array.Clear(result, 0, result.Length);

                                        if (m_LoadBund != null)
                                        {
                                            m_LoadBund.Dispose();
                                            m_LoadBund = null;
                                        }
                                    }
                                    else
                                    {
                                        Debuger.LogError("加载加密依赖www失败，路径为:" + strPath);
                                    }
                                }

                                else
                                {
                                    Debuger.LogError("依赖资源报不是正常资源包，路径为:" + AssetPath);
                                }

                                // The marker is removed whether the load succeeded or not, so
                                // waiters resume. A failed dependency is not added to
                                // m_DependPacketDic, so a later load tries it again.
                                m_LoadDependPacket.Remove(strPath);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks once per frame, by starting itself again after WaitForEndOfFrame, until
        /// BundleDepend removes the path's marker.
        /// </summary>
        IEnumerator WaitForLoadEnd(string strPath)
        {
            if (m_LoadDependPacket.ContainsKey(strPath))
            {
                yield return new WaitForEndOfFrame();

                yield return CoroutineManager.StartCoroutine(WaitForLoadEnd(strPath));
            }

        }
        #endregion

        #region 资源发送与释放
        /// <summary>
        /// 加载完成回调，在这里发送回调方法
        /// </summary>
        public void F_SendFinshEvent()
        {
            // Every registered callback is called at once, and the list is cleared afterwards.
            if (m_OnResLoaded.Count > 0)
            {
                SendObjToAllAction();
            }
            else
            {
                Debuger.LogWarning("没有回调函数，还发送什么完成事件");
            }

            // Set whether or not any callback existed, so polling code sees the load as finished
            // either way.
            V_IsResFinsh = true;
        }

        void CleanAllFinshEvent()
        {
            if (m_OnResLoaded.Count > 0)
            {
                m_OnResLoaded.Clear();
            }
        }
        float NextSendTime = 0;
        /// <summary>
        /// 异步将资源发出去，为了提高一个渐进的过程
        /// </summary>
        void AsyncSendObjToAllAction()
        {
            // Throttled version that sends to one callback per call, at most once every 0.1
            // seconds of real time, and uses TimerHeap to schedule the next call.
            int iResCount = m_OnResLoaded.Count;
            if (iResCount > 0)
            {
                float fCurTime = Time.realtimeSinceStartup;

                if (fCurTime > NextSendTime)
                {
                    SendObjToAction(ResGameObj, m_OnResLoaded[0]);

                    F_RemoveFinshFun(m_OnResLoaded[0]);

                    if (m_OnResLoaded.Count <= 0)
                    {
                        //发送完成时间再把回调清理了
                        CleanAllFinshEvent();

                        V_IsResFinsh = true;
                    }
                    else
                    {
                        // Inside this branch fCurTime is greater than NextSendTime, so the
                        // difference is negative and dt is always 0, which makes the timer delay
                        // 5.
                        uint dt = (uint)(NextSendTime - fCurTime < 0 ? 0 : NextSendTime - fCurTime);

                        TimerHeap.AddTimer(dt + 5, 0, () =>
                        {
                            if (!this.Equals(null))
                            {
                                AsyncSendObjToAllAction();
                            }
                        }, 0);
                    }

                    // Marks the earliest time the next callback may be sent; a timer call that
                    // arrives before it sends nothing.
                    NextSendTime = fCurTime + 0.1f;
                }
            }
        }

        /// <summary>
        /// Null entries are skipped. The list is cleared only after the loop, so each callback
        /// present at the start is called once.
        /// </summary>
        void SendObjToAllAction()
        {
            m_IsSendingFinsh = true;
            for (int i = 0; i < m_OnResLoaded.Count; i++)
            {
                if (m_OnResLoaded[i] != null)
                {
                    SendObjToAction(ResGameObj, m_OnResLoaded[i]);
                }
            }

            //发送完成时间再把回调清理了
            CleanAllFinshEvent();
        }

        /// <summary>
        /// Only a GameObject that came from a bundle, with V_IsInstantiate set, is instantiated
        /// with an AssetNode holding V_AssetPath and counted in m_iRefCount; in that branch the
        /// bundle stays loaded. Every other case hands over a plain instance or the original
        /// object, and then unloads the bundle with Unload(false).
        /// </summary>
        void SendObjToAction(UnityEngine.Object Obj, Action<UnityEngine.Object> m_OnResLoadedItem)
        {
            //采用AssetNode处理
            if (V_IsInstantiate && m_AssetBundle != null && Obj != null && Obj is GameObject)
            {
                m_bRef = true;

                GameObject go = UnityEngine.Object.Instantiate(Obj) as GameObject;
                if (go != null)
                {
                    AssetNode node = go.AddComponent<AssetNode>();
                    if (node != null)
                    {
                        node.V_AssetPath = V_AssetPath;
                        ++m_iRefCount;
                        // Called only after the AssetNode is attached and the count is raised.
                        m_OnResLoadedItem(go);
                    }
                    else
                    {
                        Debuger.Log("Miss Empty");
                    }
                }
            }
            else
            {
                if (Obj != null)
                {
                    if (V_IsInstantiate)
                    {
                        UnityEngine.Object obj = UnityEngine.Object.Instantiate(Obj);
                        if (obj != null)
                        {
                            m_OnResLoadedItem(obj);
                        }
                    }
                    else
                    {
                        m_OnResLoadedItem(Obj);
                    }
                }
                else
                {
                    if(V_ForceCallBack)
                    {
                        // With V_ForceCallBack set, a failed load still reaches the caller, as
                        // null.
                        m_OnResLoadedItem(null);
                    }
                }

                // This runs after every callback in this branch, so with several callbacks the
                // same bundle receives Unload(false) more than once.
                if (m_AssetBundle != null)
                {
                    //AtlasMgr 需要用这个对象
                    m_AssetBundle.Unload(false);
                }
            }
        }
        #endregion

        #region 资源释放
        /// <summary>
        /// Starts a scene bundle load from the given path. The bool callback reports success, and
        /// clearCallBack runs only after a successful load.
        /// </summary>
        public void F_AsyncLoadLev(string assetPath, string pLev, Action<bool> callBack, Action clearCallBack = null)
        {
            CoroutineManager.StartCoroutine(LoadAsyncSceneBundle(assetPath, pLev, callBack, clearCallBack));
        }

        /// <summary>
        /// The realPath argument's extension picks the loader. On success ResGameObj holds the
        /// AssetBundle itself rather than an asset taken from it.
        /// </summary>
        IEnumerator LoadAsyncSceneBundle(string assetPath, string realPath, Action<bool> callBack, Action clearCallBack)
        {
            bool success = false;

            if (realPath.EndsWith(".assetbundle"))
            {   //AB包
                if (AssetManager.bFileLoad)
                {
                    m_Requst = AssetBundle.LoadFromFileAsync(realPath);
                    yield return m_Requst;
                    if (m_Requst != null && m_Requst.assetBundle != null)
                    {
                        ResGameObj = m_Requst.assetBundle;

                        success = true;
                    }
                }
                else
                {
                    realPath = PathHelper.GetInstance().F_AddFilePro(realPath);
                    m_LoadBund = new WWW(realPath);
                    yield return m_LoadBund;
                    if (string.IsNullOrEmpty(m_LoadBund.error))
                    {
                        if (m_LoadBund.assetBundle != null)
                        {
                            ResGameObj = m_LoadBund.assetBundle;
                            success = true;
                        }
                    }
                    else
                    {
                        if (m_LoadBund != null && m_LoadBund.assetBundle != null)
                        {
                            m_LoadBund.assetBundle.Unload(false);
                        }
                        Debuger.LogWarning("加载场景ab失败，路径为:" + realPath);
                    }

                    if (m_LoadBund != null)
                    {
                        m_LoadBund.Dispose();
                        m_LoadBund = null;

                    }
                }
            }
            else if (realPath.EndsWith(".bytes"))
            {
                m_LoadBund = new WWW(PathHelper.GetInstance().F_AddFilePro(realPath));
                yield return m_LoadBund;
                if (string.IsNullOrEmpty(m_LoadBund.error))
                {
                    //这里解密
                    byte[] result = Encrypt.F_Decryption(m_LoadBund.bytes);

                    // Any bundle the WWW opened from the still-encrypted bytes is unloaded before
                    // the decrypted copy is opened.
                    if (m_LoadBund.assetBundle != null)
                    {
                        m_LoadBund.assetBundle.Unload(false);
                    }

                    AssetBundleCreateRequest request = null;
                    try
                    {
                        request = AssetBundle.LoadFromMemoryAsync(result);
                    }
                    catch
                    {
                        if (m_LoadBund != null && m_LoadBund.assetBundle != null)
                        {
                            m_LoadBund.assetBundle.Unload(false);
                        }
                        Debuger.LogWarning("加载场景ab失败，路径为:" + realPath);
                    }
                    // If the memory load threw, request is still null, and yielding null waits one
                    // frame before success is checked.
                    yield return request;

                    if (request != null && request.assetBundle != null)
                    {
                        ResGameObj = request.assetBundle;

                        success = true;
                    }

                    // The decrypted buffer is cleared after the async bundle request has finished.
                    Array.Clear(result, 0, result.Length);

                    if (m_LoadBund != null)
                    {
                        m_LoadBund.Dispose();
                        m_LoadBund = null;
                    }
                }
                else
                {
                    Debuger.LogError(realPath + "加载出错，错误信息为：" + m_LoadBund.error);
                }
            }
            else
            {
                Debuger.LogWarning("加载场景ab失败，路径为:" + realPath);
            }

            // The callback runs on every path, including an unknown extension or a download error,
            // with success false in those cases.
            if (callBack != null)
                callBack(success);

            if (success && clearCallBack != null)
                clearCallBack();

        }

        public void F_CleanScene()
        {
            // Expects ResGameObj to hold a scene bundle from LoadAsyncSceneBundle; Unload(false)
            // keeps the objects already loaded from it.
            AssetBundle asset = (AssetBundle)ResGameObj;
            if (asset != null)
            {
                asset.Unload(false);
            }
        }

        public float F_GetItemLoadProg()
        {
            // Returns progress only while a download is held whose bundle is already available;
            // otherwise, including when no download exists, it returns 0.
            if (m_LoadBund != null && m_LoadBund.assetBundle != null)
            {
                return m_LoadBund.progress;
            }
            return 0;
        }
        #endregion

        #region 资源卸载
        //完全卸载
        public void CleanAllRes()
        {
            // Pending callbacks are dropped first, so a load still in flight finishes without
            // notifying anyone.
            CleanAllFinshEvent();

            ResGameObj = null;
            if (m_AssetBundle != null)
            {
                // Unload(true) also destroys the objects loaded from the bundle, including
                // instances' shared assets, unlike UnloadAllRes below.
                m_AssetBundle.Unload(true);
            }
            else {
                Debuger.LogError("资源包为空？检查一下路径下是否有资源：" + V_AssetPath);
            }
        }

        //主要用于彻底卸载实例对象保留资源：如angelscript的scriptFile等，因为关联问题导致unload（false）无法释放资源
        public void UnloadAllRes() {
            // Drops callbacks and the cached asset the same way CleanAllRes does.
            CleanAllFinshEvent();

            ResGameObj = null;

            if (m_AssetBundle != null) {
                // Unload(false) keeps the objects already loaded from the bundle and frees only
                // the bundle itself.
                m_AssetBundle.Unload(false);
            }
        }

        public void F_Release()
        {
            // Pairs with the increment in SendObjToAction's AssetNode branch; nothing here unloads
            // when the count reaches zero.
            --m_iRefCount;
        }
        #endregion
    }
}
