/*
 * Translates a chat message into the phone's system language. It first requires global configs
 * 6004 and 6005 to have values, then strips bracketed emote tags and short brace link tokens,
 * builds a GET URL to the configured translate address and loads it in a coroutine. The result,
 * read from data.translations[0].translatedText in the JSON, goes to the callback; on any failure
 * the callback is not called and the error is only logged.
 */
using LitJson;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Scence.Battle;
using MU.Tool;
using System;
using UnityEngine;


namespace MU.Manager
{
    //翻译管理器（google翻译）
    public class TranslateMgr
    {
        private TranslateMgr()
        {

        }
        static TranslateMgr m_sInstance = null;
        public static TranslateMgr GetInstance()
        {
            if (m_sInstance == null)
            {
                m_sInstance = new TranslateMgr();
            }
            return m_sInstance;
        }


        public void F_TranslateText(MU.UI.Chat.ChatInfo info, Action<String> m_callback)
        {
            CGlobal globalUrl = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(6004);
            CGlobal globalKey = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(6005);
            // If either config is missing or empty, the request is dropped with an error log.
            if (globalUrl == null || string.IsNullOrEmpty(globalUrl.q_string_value) ||
                globalKey == null || string.IsNullOrEmpty(globalKey.q_string_value))
            {
                Debuger.LogError("没有配置google翻译api链接");
                return;
            }
            //过滤表情数据
            string filterStr = @"\[[^\]]*\]";
            // Removes every [...] span, so "hi [smile]" becomes "hi ".
            string msg = System.Text.RegularExpressions.Regex.Replace(info.V_condition, filterStr, string.Empty);

            //过滤物品连接数据
            filterStr = @"\{[0-9|:]\}";
            // Removes braces around exactly one digit, '|' or ':' character: "{5}" is removed,
            // while "{12}" is kept.
            msg = System.Text.RegularExpressions.Regex.Replace(msg, filterStr, string.Empty);

            string wantLanguage = PhoneHelper.GetInstance().F_GetSystemCurLanguage();
            // The base URL fills {2}, the escaped message fills {0} and the language code fills
            // {1}.
            string revertJson = string.Format("{2}?q={0}&target={1}&key=YOUR_GOOGLE_API_KEY", WWW.EscapeURL(msg), wantLanguage, DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.TranslateURL));
            CoroutineManager.StartCoroutine(
                FileUtil.F_LoadFile(
                revertJson,
                (WWW www) =>
                {
                    try
                    {
                        // Bad JSON or a missing path throws, and the catch logs the raw response
                        // text.
                        JsonData js = JsonMapper.ToObject(www.text);
                        string text = js["data"]["translations"][0]["translatedText"].ToString();
                        m_callback(text);
                    }
                    catch
                    {
                        Debug.LogError("解析失败：" + www.text);
                    }
                    
                }, null,
                (string error) =>
                {
                    Debuger.LogError(error);
                }));
        }
    }
}
