using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace MU.Common
{
    /// <summary>
    /// File helpers of the download and config steps: loads through WWW (http:// or file://),
    /// saves, copies and deletes files under the resource folders.
    /// </summary>
    public static partial class FileUtil
    {
        /// <summary>
        /// Coroutine: loads pUrl; on success pOnLoad gets the WWW (and the bytes are saved to
        /// pSavePath when one is given), on failure pOnError gets the error text.
        /// </summary>
        public static IEnumerator F_LoadFile(string pUrl, Action<WWW> pOnLoad, string pSavePath, Action<string> pOnError)
        {
            WWW www = new WWW(pUrl);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogWarning("load file failed: " + pUrl + " " + www.error);
                if (pOnError != null)
                {
                    pOnError(www.error);
                }
                yield break;
            }
            if (!string.IsNullOrEmpty(pSavePath))
            {
                F_SaveFile(pSavePath, www.bytes);
            }
            if (pOnLoad != null)
            {
                pOnLoad(www);
            }
        }

        public static IEnumerator F_LoadFile(string pUrl, Action<WWW> pOnLoad)
        {
            return F_LoadFile(pUrl, pOnLoad, null, null);
        }

        /// <summary>
        /// Coroutine: posts the fields as a form to pUrl; pOnLoad gets the reply.
        /// </summary>
        public static IEnumerator F_LoadFilePost(string pUrl, Dictionary<string, string> pData, Action<WWW> pOnLoad, Action<string> pOnError = null)
        {
            WWWForm form = new WWWForm();
            if (pData != null)
            {
                foreach (KeyValuePair<string, string> kv in pData)
                {
                    form.AddField(kv.Key, kv.Value ?? string.Empty);
                }
            }
            WWW www = new WWW(pUrl, form);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                if (pOnError != null)
                {
                    pOnError(www.error);
                }
                yield break;
            }
            if (pOnLoad != null)
            {
                pOnLoad(www);
            }
        }

        /// <summary>
        /// Writes the bytes to pPath, creating its folder; true when written.
        /// </summary>
        public static bool F_SaveFile(string pPath, byte[] pBytes)
        {
            try
            {
                string dir = Path.GetDirectoryName(pPath);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                File.WriteAllBytes(pPath, pBytes ?? new byte[0]);
                return true;
            }
            catch (Exception e)
            {
                Debug.LogError("save file failed: " + pPath + " " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Copies pUrl (a file:// or http:// address, e.g. inside StreamingAssets) to pSavePath,
        /// then calls pOnFinish, or pOnError with the error.
        /// </summary>
        public static void F_CopyFile(string pUrl, string pSavePath, Action pOnFinish, Action<string> pOnError)
        {
            CoroutineManager.StartCoroutine(F_LoadFile(pUrl, delegate (WWW www)
            {
                if (F_SaveFile(pSavePath, www.bytes))
                {
                    if (pOnFinish != null)
                    {
                        pOnFinish();
                    }
                }
                else if (pOnError != null)
                {
                    pOnError("save failed: " + pSavePath);
                }
            }, null, pOnError));
        }

        public static void DeleteFile(string pPath)
        {
            try
            {
                if (File.Exists(pPath))
                {
                    File.Delete(pPath);
                }
            }
            catch (Exception e)
            {
                Debug.LogError("delete file failed: " + pPath + " " + e.Message);
            }
        }

        /// <summary>
        /// Deletes the folder with everything in it, except the files whose names are listed in
        /// pKeepFiles (null: keep nothing).
        /// </summary>
        public static void DeleteFolder(string pPath, List<string> pKeepFiles)
        {
            if (string.IsNullOrEmpty(pPath) || !Directory.Exists(pPath))
            {
                return;
            }
            try
            {
                if (pKeepFiles == null || pKeepFiles.Count == 0)
                {
                    Directory.Delete(pPath, true);
                    return;
                }
                foreach (string file in Directory.GetFiles(pPath, "*", SearchOption.AllDirectories))
                {
                    if (!pKeepFiles.Contains(Path.GetFileName(file)))
                    {
                        File.Delete(file);
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogError("delete folder failed: " + pPath + " " + e.Message);
            }
        }

        /// <summary>
        /// Size of a file in bytes, 0 when it does not exist.
        /// </summary>
        public static long GetFileSize(string pPath)
        {
            try
            {
                FileInfo info = new FileInfo(pPath);
                return info.Exists ? info.Length : 0L;
            }
            catch
            {
                return 0L;
            }
        }

        /// <summary>
        /// A byte count as text: "512B", "1.50KB", "2.25MB", "1.00GB".
        /// </summary>
        public static string CountSize(long pSize)
        {
            if (pSize < 1024L)
            {
                return pSize + "B";
            }
            if (pSize < 1024L * 1024L)
            {
                return (pSize / 1024f).ToString("F2") + "KB";
            }
            if (pSize < 1024L * 1024L * 1024L)
            {
                return (pSize / (1024f * 1024f)).ToString("F2") + "MB";
            }
            return (pSize / (1024f * 1024f * 1024f)).ToString("F2") + "GB";
        }
    }
}
