/*
 * Copies files packed in streaming assets out to the resource folder. Start deletes any existing
 * copy of every listed path, queues those IsNeedCopyOut accepts and starts up to m_MaxCopyCount
 * copies, and each finished copy calls copyNext to start another. Zip files are decompressed into
 * the resource root and then deleted. When the queue is empty and no copy is in flight, non-zero
 * art and config versions are saved to local settings and completion fires.
 */
using MU.Base.ResVersion;
using MU.Common;
using MU.Define;
using MU.Manager;
using MU.Tool;
using System.Collections.Generic;
using System.Linq;

namespace MU.Scence.GameResDownLoad {
	public class CopyStreamAssetLoader : CoroutineBaseLoader {


		private ApkXmlConfig m_apk;
		private int m_FileCount;
		private int m_CurFileCount;
		private int m_CurCopyingCount;
		private Queue<string> m_CopyPathQue = new Queue<string>();

		/// <summary>
		/// Concurrency limit: with 12 files, 5 start at once and each of the other 7 starts as a
		/// running copy finishes.
		/// </summary>
		private int m_MaxCopyCount = 5;

		public CopyStreamAssetLoader(ApkXmlConfig apkConfig, bool countProgress = true, int staPos = 0, int endPos = 100) : base(countProgress, staPos, endPos) {
			m_apk = apkConfig;
		}

		public override void Start() {

			if (V_StatCallback != null) {
				V_StatCallback();
			}
			foreach (var path in m_apk.CopyPathsDic.Keys) {
				var temp = PathHelper.GetInstance().F_PathCombineRes(path);
				//删除已经被复制出来的资源
				if (PathHelper.GetInstance().F_CheckFileExists(temp)) {
					FileUtil.DeleteFile(temp);
				}
				// 是否需要复制
				if (IsNeedCopyOut(path)) {
					m_CopyPathQue.Enqueue(path);
				}
			}
			m_FileCount = m_CopyPathQue.Count;
			m_CurFileCount = 0;
			m_CurCopyingCount = 0;

			while (m_CurCopyingCount < m_MaxCopyCount && m_CopyPathQue.Count > 0) {
				copyNext();
			}
			// With nothing to copy the loop never runs, so this call goes straight to the
			// completion branch.
			if (m_FileCount == 0) {
				copyNext();
			}
		}

		public override int GetProgress() {
			if (m_FileCount == 0) {
				return 0;
			}
			return (int)(m_CurFileCount / (float)m_FileCount * 100.0f);
		}

		private void copyNext() {
			if (m_CopyPathQue.Count > 0) {
				m_CurCopyingCount++;
				var path = m_CopyPathQue.Dequeue();
				string sdcardPath = PathHelper.GetInstance().F_PathCombineRes(path);
				if (IsNeedCopyOut(path)) {

					{
						if (PathHelper.GetInstance().F_CheckFileExists(sdcardPath)) {
							FileUtil.DeleteFile(sdcardPath);
						}
						string url = PathHelper.GetInstance().F_AddFilePro(PathHelper.GetInstance().F_PathCombineStream(path));
						if (url.EndsWith(".zip")) {

							// A decompression failure is swallowed and the file still counts as
							// copied.
							FileUtil.F_CopyFile(url, sdcardPath, () => {
								int size = 0;

								try {
									UtilCompress.DecompressFromZlib(sdcardPath, PathHelper.GetInstance().V_PathRes, ref size);
									FileUtil.DeleteFile(sdcardPath);
								}
								catch {

								}
								CopyCallback();
							}, ErrorCallback);
						}
						else {
							FileUtil.F_CopyFile(url, sdcardPath, CopyCallback, ErrorCallback);
						}

					}
				}
				else {
					if (PathHelper.GetInstance().F_CheckFileExists(sdcardPath)) {
						FileUtil.DeleteFile(sdcardPath);
					}
					CopyCallback();
				}
			}
			else {
				// Only the call made after the last in-flight copy finishes sees a count of zero.
				// Clearing the callback keeps it from firing twice.
				if (V_CompleteCallback != null && m_CurCopyingCount == 0) {

					if (m_apk.abVer != 0) {
						DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.ArtVer, m_apk.abVer.ToString());
					}
					if (m_apk.configVer != 0) {
						DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.ConfigVer, m_apk.configVer.ToString());
					}
					V_CompleteCallback();
					V_CompleteCallback = null;    
				}
			}
		}

		void CopyCallback() {
			m_CurCopyingCount--;
			m_CurFileCount++;
			copyNext();
		}


		/// <summary>
		/// Lowers the in-flight count but neither counts the file as done nor starts another copy.
		/// </summary>
		void ErrorCallback(string result) {
			m_CurCopyingCount--;
			if (V_ErrorCallback != null) {
				V_ErrorCallback(Localization.Get("InitRes_error") + result);
			}
		}



		/// <summary>
		/// True for .zip, .png and .jpg, for names ending in cfg.bytes or common.assetbundle, and
		/// for any path without a dot. For example, "data" returns true and "ui/a.assetbundle"
		/// returns false. CheckAbItemLoader also calls it.
		/// </summary>
		public static bool IsNeedCopyOut(string path) {
			if (string.IsNullOrEmpty(path)) {
				return false;
			}
			if (path.EndsWith(".zip") 
				|| path.EndsWith(".png")||path.EndsWith(".jpg")
				|| path.EndsWith("cfg.bytes")
				|| path.EndsWith("common.assetbundle")
				|| !path.Contains('.')) {
				return true;
			}
			return false;
		}
	}


}
