/*
 * Converts recorded voice clips to text through an HTTP speech service. F_ReqToken fetches an
 * access token; when that succeeds, a background thread starts that takes the queued
 * CTranslateData at the head, POSTs it as JSON with base64 WAV audio, stores the text or the
 * error, and moves the item to the finished list. OnFrame, registered in the constructor, runs on
 * the main thread, drains the finished items and passes voice id and text to the callbacks. The
 * queue and the finished list are shared between threads and locked on themselves.
 */
using LitJson;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Scence.Battle;
using MU.Tool;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;


namespace MU.Manager
{
    //语言管理器（百度语音识别——语音转文字）
    public class CTranslateData
    {
        /// <summary>
        /// Local id from F_GetTranslateId, matched by F_AddVoiceId.
        /// </summary>
        public int V_ID;
        public string V_TranslateTxt = string.Empty;
        public byte[] V_Data;
        public string V_Log = string.Empty;

        /// <summary>
        /// Stays 0 until F_AddVoiceId sets it; a result whose id is still 0 is logged and not
        /// delivered.
        /// </summary>
        public long V_VoiceID;
    }
    public class VoiceMgr
    {
        /// <summary>
        /// Sent as the sample rate in every request.
        /// </summary>
        public const int RATE = 16000;

        static string m_Cuid = string.Empty;
        private VoiceMgr()
        {
            // Uses the device id, falling back to the user id, so when the device id is empty the
            // user model must exist at first GetInstance.
            m_Cuid = PhoneHelper.GetInstance().F_GetAndoidId();
            if (string.IsNullOrEmpty(m_Cuid))
            {
                m_Cuid = BattleMgr.GetInstance().V_UserModel.V_ID.ToString();
            }
            EnterFrameManager.GetInstance().Register(OnFrame);
        }
        static VoiceMgr m_sInstance = null;
        public static VoiceMgr GetInstance()
        {
            if (m_sInstance == null)
            {
                m_sInstance = new VoiceMgr();
            }
            return m_sInstance;
        }



        string m_ServerURL { get { return DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.VoiceServerURL); } }
        readonly string m_ApiKey = "YOUR_BAIDU_API_KEY";
        readonly string m_SecretKey = "YOUR_BAIDU_SECRET_KEY";

        string m_Token = string.Empty;

        bool m_HasGetToken = false;

        /// <summary>
        /// 要翻译的vedio缓存
        /// </summary>
        Queue<CTranslateData> m_CacheDatas = new Queue<CTranslateData>();

        /// <summary>
        /// 翻译完成的缓存
        /// </summary>
        List<CTranslateData> m_FinisDatas = new List<CTranslateData>();

        /// <summary>
        /// Worker thread; it is replaced only when absent or finished.
        /// </summary>
        Thread m_Thread = null;

        int m_CurTranslateId = 0;

        public int F_GetTranslateId()
        {
            m_CurTranslateId++;
            // Ids run from 1 to Int32.MaxValue - 1 and then wrap back to 1, so 0 is never handed
            // out.
            if (m_CurTranslateId >= Int32.MaxValue)
            {
                m_CurTranslateId = 1;
            }
            return m_CurTranslateId;
        }


        IEnumerator LoadFile(string filePath, WWWDelegate finishFunc)
        {
            WWW www = new WWW(filePath);
            yield return www;
            // On a load error finishFunc is not called and nothing is reported.
            if (string.IsNullOrEmpty(www.error) && finishFunc != null)
            {
                finishFunc(www);
            }
        }

        void CreateThread()
        {
            if (m_Thread == null || !m_Thread.IsAlive)
            {
                m_Thread = new Thread(OnTranslate);
                m_Thread.IsBackground = true;
                m_Thread.Start();
            }
        }

        void OnTranslate()
        {
            // The worker runs only while a token is held, and when idle it polls every 30 ms.
            while (m_HasGetToken)
            {
                if (m_CacheDatas.Count > 0)
                {
                    CTranslateData translateData = null;
                    lock (m_CacheDatas)
                    {
                        // Peek leaves the item queued during the request, so F_AddVoiceId can
                        // still find it and set its voice id; it is dequeued only after the reply.
                        translateData = m_CacheDatas.Peek();
                    }
                    if (translateData == null)
                    {
                        continue;
                    }

                    byte[] soundBytes = translateData.V_Data;
                    JsonData json = new JsonData();
                    json["format"] = "wav";
                    json["rate"] = RATE;
                    json["channel"] = 1;
                    json["token"] = m_Token;
                    json["cuid"] = m_Cuid;
                    // len is the byte length of the WAV data, not the sample count.
                    json["len"] = soundBytes.Length;//len保证为字节长度
                    json["speech"] = System.Convert.ToBase64String(soundBytes);

                    string szRevertJson;
                    try
                    {
                        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(m_ServerURL);
                        request.Method = "POST";
                        request.ContentType = "application/json ; charset=utf-8";
                        byte[] buffer = Encoding.UTF8.GetBytes(json.ToJson());
                        request.ContentLength = buffer.Length;
                        Stream writer = request.GetRequestStream();
                        writer.Write(buffer, 0, buffer.Length);
                        writer.Close();

                        HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                        Stream stream = response.GetResponseStream();
                        StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
                        szRevertJson = sr.ReadToEnd();
                        sr.Close();
                        stream.Close();
                    }
                    catch (WebException e)
                    {
                        // A WebException message takes the place of the reply; it normally lacks
                        // "result", so it ends up in V_Log.
                        szRevertJson = e.Message;
                    }

                    int startIndex = szRevertJson.IndexOf("result");

                    // A reply containing "result" is parsed and its first element becomes the
                    // text.
                    if (startIndex != -1)
                    {
                        json = LitJson.JsonMapper.ToObject(szRevertJson);
                        string str = json["result"][0].ToString();

                        translateData.V_TranslateTxt = str;
                    }
                    else
                    {
                        translateData.V_Log = szRevertJson;
                    }

                    lock (m_CacheDatas)
                    {
                        m_CacheDatas.Dequeue();
                    }
                    lock (m_FinisDatas)
                    {
                        m_FinisDatas.Add(translateData);
                    }
                }
                else
                {
                    Thread.Sleep(30);
                }
            }
        }


        void OnFrame()
        {
            if (m_FinisDatas.Count > 0)
            {
                // The count is snapshotted so items the worker adds during the loop stay for the
                // next frame, and RemoveRange removes only those processed.
                int count = m_FinisDatas.Count;
                for (int i = 0; i < count; i++)
                {
                    CTranslateData tData = m_FinisDatas[i];
                    string txt = tData.V_TranslateTxt;
                    if (string.IsNullOrEmpty(txt))
                    {
                        Debuger.Log(tData.V_Log);
                    }
                    else
                    {
                        // If the last character equals the localized script_VoiceMgr_desc0 text,
                        // it is dropped before delivery.
                        if (txt.Substring(txt.Length - 1, 1) == Localization.Get("script_VoiceMgr_desc0"))
                        {
                            txt = txt.Substring(0, txt.Length - 1);
                        }

                        long voiceId = tData.V_VoiceID;

                        if (voiceId > 0)
                        {
                            if (m_Callback != null)
                            {
                                m_Callback(voiceId, txt);
                            }
                        }
                        else
                        {
                            Debuger.Log("Not recive voice id!!!");
                        }
                    }
                }

                lock (m_FinisDatas)
                {
                    m_FinisDatas.RemoveRange(0, count);
                }
            }
        }

        /// <summary>
        /// /打开APP，获得Authorization Code(获得Access Token的必要步骤)
        /// </summary>
        public void F_ReqToken()
        {
            // The token request passes the API key and secret as client credentials in the query
            // string.
            string url = DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.VoiceTokenURL) + "?grant_type=client_credentials&client_id=" + m_ApiKey + "&client_secret=" + m_SecretKey;
            CoroutineManager.StartCoroutine(LoadFile(url,
                (www) =>
                {
                    string str = www.text;
                    if (!string.IsNullOrEmpty(str))
                    {
                        JsonData json = LitJson.JsonMapper.ToObject(str);
                        // The token and flag are set before CreateThread, because the worker loop
                        // exits at once while the flag is false.
                        m_Token = json["access_token"].ToString();
                        m_HasGetToken = true;
                        CreateThread();
                    }
                }));
        }

        public int V_CurRecordLen = 0;
        /// <summary>
        /// 转换参数
        /// </summary>
        /// <param name="clip"></param>
        public void F_TranslateVoice(int translateId,AudioClip clip,int cutlen)
        {
            CTranslateData data = new CTranslateData();
            data.V_ID = translateId;
            // The clip is encoded to WAV up to cutlen before it is queued for the worker.
            data.V_Data = UtilVoice.EncodeToWAV(clip, cutlen);

            lock (m_CacheDatas)
            {
                m_CacheDatas.Enqueue(data);
            }
        }

        public void F_AddVoiceId(int translateId,long voiceId)
        {
            CTranslateData[] datas = null;
            lock (m_CacheDatas)
            {
                // The copy is made under the lock, but it holds the same objects, so setting
                // V_VoiceID changes the queued items.
                datas = m_CacheDatas.ToArray();
            }
            for (int i = 0; i < datas.Length; i++)
            {
                CTranslateData data = datas[i];
                if (data != null && data.V_ID == translateId)
                {
                    data.V_VoiceID = voiceId;
                }
            }
        }

        VoiceDelegate m_Callback;
        public void F_AddCallback(VoiceDelegate func)
        {
            // Callbacks accumulate through delegate combination, and none are ever removed.
            if (m_Callback == null)
            {
                m_Callback = func;
            }
            else
            {
                m_Callback += func;
            }
        }
    }
}
