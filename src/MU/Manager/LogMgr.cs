/*
 * Keeps two capped in-memory log buffers, one for general lines and one for sent messages, as the
 * Debuger.ISaveLog sink. F_SaveToLocal merges one buffer into its file under the resource path and
 * then clears the buffer. F_SaveToServer first saves both buffers locally, then uploads each file
 * in a coroutine as a form that carries an MD5 signature.
 */
using MU.Tool;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;
using MU.Common;

namespace MU.Manager
{
    public class LogMgr : Debuger.ISaveLog
    {
        /// <summary>
        /// Line cap used both for the in-memory buffers and for deciding whether a file is
        /// rewritten.
        /// </summary>
        private const int MAX_ROW_COUNT = 300;
        public List<string> m_Logs = new List<string>();
        public List<string> m_SendMsgLogs = new List<string>();
        /// <summary>
        /// Both file paths are computed once, when the type is initialized.
        /// </summary>
        private static readonly string LOGPATH = PathHelper.GetInstance().V_PathRes + "/log.txt";
        private static readonly string SENDMSGLOGPATH = PathHelper.GetInstance().V_PathRes + "/sendmsglog.txt";
        public static string uploadURL = "http://logs.example/outer/fetchLog/handleLog";
        public static string uploadKey = "YOUR_UPLOAD_KEY";

        public void F_AddLog(string log)
        {
            string txt = string.Format("[{0}] {1}",System.DateTime.Now.ToLocalTime().ToString(), log);
            m_Logs.Add(txt);
            // The oldest line is removed once the count reaches 300, so after each add a buffer
            // holds at most 299 lines.
            if (m_Logs.Count >= MAX_ROW_COUNT)
            {
                m_Logs.RemoveAt(0);
            }
        }

        public void F_AddSendMsgLog(string log)
        {
            string txt = string.Format("[{0}] {1}", System.DateTime.Now.ToLocalTime().ToString(), log);
            m_SendMsgLogs.Add(txt);
            if (m_SendMsgLogs.Count >= MAX_ROW_COUNT)
            {
                m_SendMsgLogs.RemoveAt(0);
            }
        }

        public void F_SaveToServer(string fileName)
        {
            
            // Both files are written before the uploads start, so the coroutines read files that
            // already contain the buffered lines; the second upload always uses a fixed file name.
            F_SaveToLocal(true);
            F_SaveToLocal(false);
            CoroutineManager.StartCoroutine(UploadFileCo(fileName));
            CoroutineManager.StartCoroutine(UploadFileCo("sendmsglog.txt", false));
        }

        IEnumerator UploadFileCo(string fileName,bool pLog = true)
        {
            string filePath = pLog ? LOGPATH : SENDMSGLOGPATH;
            WWW localFile = new WWW("file:///" + filePath);
            yield return localFile;
            if (localFile.error == null)
                UnityEngine.Debug.Log("Loaded file successfully");
            else
            {
                UnityEngine.Debug.Log("Open file error: " + localFile.error);
                yield break;
            }
            WWWForm postForm = new WWWForm();
            // The signature is the MD5 of the file name joined with uploadKey.
            string sign = Md5Helper.GetEncryptCode(fileName + uploadKey);
            postForm.AddField("sign", sign);
            postForm.AddBinaryData("file", localFile.bytes, fileName);
            postForm.AddField("fileName", fileName);

            WWW upload = new WWW(uploadURL, postForm);
            yield return upload;
            if (upload.error == null)
                UnityEngine.Debug.Log("upload done :" + upload.text);
            else
                UnityEngine.Debug.Log("Error during upload: " + upload.error);
        }

        public void F_SaveToLocal(bool pLog = true)
        {
            string fileName = pLog ? LOGPATH : SENDMSGLOGPATH;
            List<string> save = pLog ? m_Logs : m_SendMsgLogs;
            bool couldSave = false;
            // A missing file is created empty first; the writer is closed at once so ReadAllLines
            // can open the file.
            if (!PathHelper.GetInstance().F_CheckFileExists(fileName))
            {
                StreamWriter sw = File.CreateText(fileName);
                if (sw != null)
                {
                    couldSave = true;
                    sw.Close();
                }
                else
                {
                    Debuger.LogWarning("创建文件失败");
                }
            }
            else
            {
                couldSave = true;
            }


            if (couldSave)
            {
                string[] oldLogs = File.ReadAllLines(fileName);
                // A file longer than 300 lines is replaced by the buffer alone; otherwise the
                // buffer is appended. For example, 250 old lines plus 299 buffered lines gives
                // 549, so the next save overwrites the file.
                if (oldLogs.Length > MAX_ROW_COUNT)
                {
                    File.WriteAllLines(fileName, save.ToArray());
                }
                else
                {
                    List<string> wLogs = new List<string>(oldLogs);
                    wLogs.AddRange(save);
                    File.WriteAllLines(fileName, wLogs.ToArray());
                }

                // A buffer is cleared only after its lines have reached the file.
                if (pLog)
                    m_Logs.Clear();
                else
                    m_SendMsgLogs.Clear();
            }
        }
    }

}
