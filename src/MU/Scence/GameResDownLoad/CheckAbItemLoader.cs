/*
 * Builds a queue of HTTP downloads for asset bundles whose local copy is missing or has the wrong
 * size, then runs them one after another. Start reads four configs from the download model, and
 * F_StartCheckCashFile starts a background thread that prunes unlisted local files while the
 * calling thread walks the primary list and, only when the late-resource flag is set, the second
 * list. LoadNext chains each loader's completion to the next dequeue and raises the completion
 * callback once the queue is empty. Loader errors are forwarded through LoadError.
 */
using MU.Base.ResVersion;
using MU.Common;
using MU.Tool;
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Threading;
using UnityEngine;

namespace MU.Scence.GameResDownLoad {
	public class CheckAbItemLoader : CoroutineBaseLoader {

		/// <summary>
		/// Fixed once the queue is built; m_CurLoadNum grows when a loader starts, not when it
		/// finishes.
		/// </summary>
		private int m_NeedLoadNum;
		private int m_CurLoadNum;
		private AbXmlConfig m_webxml;
		private AbXmlConfig m_web80xml;
		private ApkXmlConfig m_apkxml;
		private MultiLanguageXmlConfig m_multiversionxml;
		private bool m_IsCheckLateRes;
		private Queue<HttpLoader> m_LoaderQueue = new Queue<HttpLoader>();


		public CheckAbItemLoader(bool pIsCheckLateRes, bool countProgress = true, int staPos = 0, int endPos = 100) : base(countProgress, staPos, endPos) {
			m_IsCheckLateRes = pIsCheckLateRes;
		}

		public override void Start() {


			if (V_StatCallback != null) {
				V_StatCallback();
			}


			m_webxml = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_AbXmlConfig;
			m_web80xml = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_Ab80XmlConfig;
			m_apkxml = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_ApkXmlConfig;
			m_multiversionxml = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_ResGidXmlConfig;
			F_StartCheckCashFile();
		}

		void F_StartCheckCashFile() {
			Thread thr = new Thread(F_CheckAndDeleteCash);
			thr.IsBackground = true;
			thr.Start();

			// Entries whose resolved path leaves the resource root are skipped. A present file
			// with a size mismatch is deleted and queued. A missing file that the apk config lists
			// is queued only when IsNeedCopyOut accepts it or the apk's recorded size is non-zero
			// and differs. Any other missing file is queued.
			if (m_webxml != null && m_webxml.V_CurAbList != null) {
				var enu = m_webxml.V_CurAbList.GetEnumerator();
				while (enu.MoveNext()) {
					var path = enu.Current.Value.V_Path;
					var path2 = PathHelper.GetInstance().F_PathCombineRes(path);
					if (!IsInsideResFolder(path2)) {
						continue;
					}
					var b = PathHelper.GetInstance().F_CheckFileExists(path2);
					if (b == true) {
						if (enu.Current.Value.V_Size != FileUtil.GetFileSize(path2)) {
							FileUtil.DeleteFile(path2);
							// The URL is server URL + "vd/" + path + "_md5_" + md5 with
							// backslashes turned into slashes, e.g. path "ui\a.assetbundle" gives
							// ".../vd/ui/a.assetbundle_md5_<md5>".
							var purl = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebSerUrl + "vd/" + path + "_md5_" + enu.Current.Value.V_Md5;
							var url = purl.Replace("\\", "/");
							HttpLoader lode = new HttpLoader(url, path2, enu.Current.Value.V_Size, true, 0, 100);
							m_LoaderQueue.Enqueue(lode);
						}
					}
					else {
						//看看是否在内置的apk里面
						if (m_apkxml != null && m_apkxml.CopyPathsDic.ContainsKey(path)) {
							if (CopyStreamAssetLoader.IsNeedCopyOut(path) || (m_apkxml.CopyPathsDic[path] != 0 && m_apkxml.CopyPathsDic[path] != enu.Current.Value.V_Size)) {
								var purl = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebSerUrl + "vd/" + path + "_md5_" + enu.Current.Value.V_Md5;
								var url = purl.Replace("\\", "/");
								HttpLoader lode = new HttpLoader(url, path2, enu.Current.Value.V_Size, true, 0, 100);
								m_LoaderQueue.Enqueue(lode);
							}
						}
						else {
							var purl = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebSerUrl + "vd/" + path + "_md5_" + enu.Current.Value.V_Md5;
							var url = purl.Replace("\\", "/");
							HttpLoader lode = new HttpLoader(url, path2, enu.Current.Value.V_Size, true, 0, 100);
							m_LoaderQueue.Enqueue(lode);
						}
					}
				}
				enu.Dispose();
			}

			// The second list uses the "vd80/" prefix and has no apk check: any missing or
			// wrong-size file is queued.
			if (m_web80xml != null && m_web80xml.V_CurAbList != null && m_IsCheckLateRes) {
				var enu = m_web80xml.V_CurAbList.GetEnumerator();
				while (enu.MoveNext()) {

					var path = enu.Current.Value.V_Path;
					var path2 = PathHelper.GetInstance().F_PathCombineRes(path);
					if (!IsInsideResFolder(path2)) {
						continue;
					}
					var b = PathHelper.GetInstance().F_CheckFileExists(path2);
					if (b) {
						if (enu.Current.Value.V_Size != FileUtil.GetFileSize(path2)) {
							FileUtil.DeleteFile(path2);
							b = false;
						}
					}

					if (!b) {
						var purl = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebSerUrl + "vd80/" + path + "_md5_" + enu.Current.Value.V_Md5;
						var url = purl.Replace("\\", "/");
						HttpLoader lode = new HttpLoader(url, path2, enu.Current.Value.V_Size, true, 0, 100);
						m_LoaderQueue.Enqueue(lode);
					}
				}
				enu.Dispose();
			}

			// LoadNext runs even with an empty queue, so completion fires at once when nothing
			// needs downloading.
			m_NeedLoadNum = m_LoaderQueue.Count;
			if (m_NeedLoadNum > 0) {
				GameResDownLoadMgr.GetInstance().m_IsStop = false;
			}
			LoadNext();
		}

		/// <summary>
		/// Both paths are made absolute with forward slashes, and the root gets a trailing slash so
		/// that root "res" does not match "res2/x". An empty root falls back to the current
		/// directory, and any exception from GetFullPath counts as outside.
		/// </summary>
		private static bool IsInsideResFolder(string fullPath) {
			try {
				string root = PathHelper.GetInstance().V_PathRes;
				if (string.IsNullOrEmpty(root)) {
					root = ".";
				}
				string rootFull = System.IO.Path.GetFullPath(root).Replace("\\", "/").TrimEnd('/') + "/";
				string target = System.IO.Path.GetFullPath(fullPath).Replace("\\", "/");
				return target.StartsWith(rootFull, StringComparison.Ordinal);
			}
			catch {
				return false;
			}
		}

		/// <summary>
		/// Runs on the background thread alongside the list walk and reads the same configs. Only
		/// files ending in .bytes or .assetbundle, other than cfg.bytes, are candidates. A file is
		/// kept if either list holds its root-relative path, the path starts with a VersionType
		/// name, or the multi-language dictionary holds it. Failures are only logged.
		/// </summary>
		void F_CheckAndDeleteCash() {
			try {
				List<System.IO.FileInfo> fileList = MU.Common.FileUtil.GetFiles(PathHelper.GetInstance().V_PathRes, new ClassFilter(new string[] { ".xml", ".txt", ".config", ".png", ".jpg" }));
				for (int x = 0; x < fileList.Count; x++) {
					if (!fileList[x].FullName.EndsWith(".bytes") && !fileList[x].FullName.EndsWith(".assetbundle")) {
						continue;
					}
					if (fileList[x].FullName.EndsWith("cfg.bytes")) {
						continue;
					}
					string lpath = fileList[x].FullName.Replace("\\", "/");
					lpath = lpath.Replace(PathHelper.GetInstance().V_PathRes + "/", string.Empty);
					if (!m_webxml.V_CurAbList.ContainsKey(lpath) && !m_web80xml.V_CurAbList.ContainsKey(lpath) && PathHelper.GetInstance().F_CheckFileExists(PathHelper.GetInstance().F_PathCombineRes(lpath))) {
						bool bFind = false;
						foreach (var l in Enum.GetValues(typeof(VersionType))) {
							if (lpath.StartsWith(l.ToString())) {
								Debug.Log("多语言文件：" + lpath);
								bFind = true;
								break;
							}
						}
						if (bFind) {
							continue;
						}
						if (m_multiversionxml != null && m_multiversionxml.V_MultiLanguageDic.ContainsKey(lpath)) {
							//这里是多语言文件，所以不能删除

						}
						else {
							FileUtil.DeleteFile(PathHelper.GetInstance().F_PathCombineRes(lpath));
						}
					}
				}
			}
			catch {
				Debug.LogError("删除多余缓存文件失败");
			}
		}

		/// <summary>
		/// Each loader's completion calls LoadNext again, so downloads run strictly one at a time.
		/// An error does not advance the queue.
		/// </summary>
		void LoadNext() {
			if (m_LoaderQueue.Count > 0) {
				var lode = m_LoaderQueue.Dequeue();
				lode.V_CompleteCallback = LoadNext;
				lode.V_ErrorCallback = LoadError;
				lode.Start();
				m_CurLoadNum++;
			}
			else {
				if (V_CompleteCallback != null) {
					V_CompleteCallback();
				}
			}
		}

		void LoadError(string error) {
			if (V_ErrorCallback != null) {
				V_ErrorCallback(error);
			}
		}

		/// <summary>
		/// With 4 queued, progress is 75 once the third loader has started.
		/// </summary>
		public override int GetProgress() {
			if (m_NeedLoadNum == 0) {
				return 0;
			}
			return (int)(m_CurLoadNum / (float)m_NeedLoadNum * 100.0f);
		}

		public override void Dispose() {
			base.Dispose();
		}
	}
}
