/*
 * Downloads the server list, the player's characters per server and the server state notes over
 * HTTP, and stores them in V_SelectServerMode. Each request URL comes from a setting value, with
 * the account's uid and a new guid appended. Each download runs as a coroutine through
 * FileUtil.F_LoadFile. Only a server list that downloads and parses successfully triggers the
 * per-server character download. F_InitCurSelectServerItem starts the list download when no list
 * is held; otherwise it picks the default server right away. Callbacks receive either an error
 * text (empty on success) or the current server's state note.
 */
using System;
using System.Collections.Generic;
using LitJson;
using MU.Common;
using MU.Define;
using MU.Manager;
using MU.Scence.GameLogin.Model;
using UnityEngine;

namespace MU.Scence.GameLogin
{
    /// <summary>
    /// Fetches the server list (ServerListUrl), the player's characters per server (UserServerUrl)
    /// and the server state notes (ServerState) over HTTP from the URLs in the settings, and keeps
    /// them in V_SelectServerMode.
    /// </summary>
    public class SelectServerMgr
    {
        private static SelectServerMgr m_Instance;

        public SelectServerModel V_SelectServerMode = new SelectServerModel();

        private SelectServerMgr()
        {
        }

        public static SelectServerMgr GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new SelectServerMgr();
            }
            return m_Instance;
        }

        /// <summary>
        /// An empty setting is returned as it is, so callers can tell that no URL is configured. An
        /// address without '?' gets '?uid=…'; one that already has a query gets '&amp;uid=…'.
        /// </summary>
        private string F_GetUrl(EM_SettingConstant pKey)
        {
            string url = DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(pKey);
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }
            // Uses the platform uid. If that is empty, it falls back to the saved LoginName
            // setting, and null becomes an empty string before escaping.
            string account = LoginMgr.GetInstance().V_AccoutInfo.V_Uid;
            if (string.IsNullOrEmpty(account))
            {
                account = DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.LoginName);
            }
            // A new Guid on each call means no two requests share the same URL.
            return url + (url.Contains("?") ? "&" : "?") + "uid=" + WWW.EscapeURL(account ?? string.Empty) + "&guid=" + Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 获取服务器列表；回调参数为错误信息，成功时为空
        /// </summary>
        public void F_GetServerList(Action<string> pCallback)
        {
            string url = F_GetUrl(EM_SettingConstant.ServerListUrl);
            if (string.IsNullOrEmpty(url))
            {
                Debuger.LogError("没有配置服务器列表地址");
                if (pCallback != null)
                {
                    pCallback(Localization.Get("phone_net_error"));
                }
                return;
            }
            // The callback gets an empty string on success. The character download starts before
            // the callback runs.
            CoroutineManager.StartCoroutine(FileUtil.F_LoadFile(url, (WWW www) =>
            {
                string error = F_ParseServerList(www.text);
                if (string.IsNullOrEmpty(error))
                {
                    F_GetPlayList();
                }
                if (pCallback != null)
                {
                    pCallback(error);
                }
            }, string.Empty, (string error) =>
            {
                // A failed download leaves the model as it was. The callback gets download_error
                // formatted with "serverlist".
                Debuger.LogError("服务器列表获取失败：" + error);
                if (pCallback != null)
                {
                    pCallback(string.Format(Localization.Get("download_error"), "serverlist"));
                }
            }));
        }

        /// <summary>
        /// Reads the server list JSON into the model; an unreadable list keeps the old one and
        /// returns the error text.
        /// </summary>
        public string F_ParseServerList(string pJson)
        {
            ServerListDataMode list = null;
            try
            {
                list = JsonMapper.ToObject<ServerListDataMode>(pJson);
            }
            catch (Exception e)
            {
                Debuger.LogError("服务器列表解析失败：" + e.Message);
            }
            // A parse exception leaves list null. That case, and a list with no servers, both keep
            // the model's earlier list.
            if (list == null || list.servers == null || list.servers.Count == 0)
            {
                return Localization.Get("phone_net_error");
            }
            V_SelectServerMode.F_SetServerList(list);
            ServerItem cur = V_SelectServerMode.V_CurServerItem;
            // If the chosen server is missing from the new list, the default is chosen.
            // F_SetCurServerItem then saves the ServerId setting and raises UpdateCurServer.
            if (cur == null || list.F_GetServerItemById(cur.serverId) == null)
            {
                V_SelectServerMode.F_SetCurServerItem(V_SelectServerMode.F_GetDefaultServerItem(LoginMgr.GetInstance().V_AccoutInfo.V_OfficialServerId));
            }
            else
            {
                // Swaps in the new list's entry for the same server so its state reflects the new
                // list. This direct assignment raises no event and saves nothing.
                V_SelectServerMode.V_CurServerItem = list.F_GetServerItemById(cur.serverId);
            }
            return string.Empty;
        }

        /// <summary>
        /// 各服角色列表
        /// </summary>
        private void F_GetPlayList()
        {
            string url = F_GetUrl(EM_SettingConstant.UserServerUrl);
            if (string.IsNullOrEmpty(url))
            {
                // With no URL configured, the fetch is skipped and V_PlayList keeps its earlier
                // value.
                return;
            }
            CoroutineManager.StartCoroutine(FileUtil.F_LoadFile(url, (WWW www) =>
            {
                try
                {
                    V_SelectServerMode.F_SetPlayList(new PlayListDataMode(www.text));
                }
                catch (Exception e)
                {
                    // On a parse failure, V_PlayList and its UpdatePlayerData event are left
                    // untouched.
                    Debuger.LogError("角色列表解析失败：" + e.Message);
                }
            }, string.Empty, (string error) =>
            {
                Debuger.LogError("角色列表获取失败：" + error);
            }));
        }

        /// <summary>
        /// 平台登录后选定服务器
        /// </summary>
        public void F_InitCurSelectServerItem()
        {
            if (V_SelectServerMode.V_ServerList == null)
            {
                // No callback is passed. F_ParseServerList picks the default server itself once
                // the list arrives.
                F_GetServerList(null);
                return;
            }
            V_SelectServerMode.F_SetCurServerItem(V_SelectServerMode.F_GetDefaultServerItem(LoginMgr.GetInstance().V_AccoutInfo.V_OfficialServerId));
        }

        /// <summary>
        /// 服务器状态说明；回调参数为当前服务器的说明，取不到时为空
        /// </summary>
        public void F_GetServerState(Action<string> pCallback)
        {
            string url = F_GetUrl(EM_SettingConstant.ServerState);
            if (string.IsNullOrEmpty(url))
            {
                if (pCallback != null)
                {
                    pCallback(string.Empty);
                }
                return;
            }
            CoroutineManager.StartCoroutine(FileUtil.F_LoadFile(url, (WWW www) =>
            {
                try
                {
                    V_SelectServerMode.V_ServerStates = JsonMapper.ToObject<List<ServerStateDataMode>>(www.text);
                }
                catch (Exception e)
                {
                    // V_ServerStates keeps its earlier value. The callback below still runs with
                    // whatever states the model holds.
                    Debuger.LogError("服务器状态解析失败：" + e.Message);
                }
                if (pCallback != null)
                {
                    pCallback(V_SelectServerMode.F_GetCurServerStateContent());
                }
            }, string.Empty, (string error) =>
            {
                // When the download fails, the callback gets an empty note, the same as when no
                // URL is configured.
                if (pCallback != null)
                {
                    pCallback(string.Empty);
                }
            }));
        }
    }
}
