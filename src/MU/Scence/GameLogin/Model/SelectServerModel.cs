using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Define;
using MU.Manager;

namespace MU.Scence.GameLogin.Model
{
    /// <summary>
    /// The server list and the player's characters per server (both fetched over HTTP by
    /// SelectServerMgr), the server chosen for login, and the group tab shown in WinSelectSever.
    /// Raises EM_SelectServerEventType to the bound views (ServerItemView, WinLoginView).
    /// </summary>
    public class SelectServerModel : Core.MVC.Model
    {
        /// <summary>
        /// 服务器列表
        /// </summary>
        public ServerListDataMode V_ServerList;

        /// <summary>
        /// 各服角色
        /// </summary>
        public PlayListDataMode V_PlayList;

        /// <summary>
        /// 服务器状态
        /// </summary>
        public List<ServerStateDataMode> V_ServerStates;

        /// <summary>
        /// 当前选中服务器
        /// </summary>
        public ServerItem V_CurServerItem;

        /// <summary>
        /// 当前选中的服务器分组
        /// </summary>
        public string V_CurSelGrop = string.Empty;

        public void F_SetServerList(ServerListDataMode pList)
        {
            V_ServerList = pList;
        }

        public void F_SetPlayList(PlayListDataMode pList)
        {
            V_PlayList = pList;
            Refresh(EM_SelectServerEventType.UpdatePlayerData);
        }

        public void F_SetCurServerItem(ServerItem pItem)
        {
            V_CurServerItem = pItem;
            if (pItem != null)
            {
                DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.ServerId, pItem.serverId.ToString());
            }
            Refresh(EM_SelectServerEventType.UpdateCurServer);
        }

        /// <summary>
        /// 更新当前服务器状态（登录成功后为1）
        /// </summary>
        public void F_UpdateCurServerState(int pState)
        {
            if (V_CurServerItem == null)
            {
                return;
            }
            V_CurServerItem.state = pState;
            Refresh(EM_SelectServerEventType.UpdateCurServer);
        }

        /// <summary>
        /// The server the last session used (setting ServerId), else the official server the SDK
        /// named, else the first logged-in, recommended or listed server; null without a list.
        /// </summary>
        public ServerItem F_GetDefaultServerItem(int pOfficialServerId)
        {
            if (V_ServerList == null || V_ServerList.servers == null || V_ServerList.servers.Count == 0)
            {
                return null;
            }
            ServerItem item = null;
            if (pOfficialServerId >= 0)
            {
                item = V_ServerList.F_GetServerItemById(pOfficialServerId);
            }
            int lastId;
            string last = DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.ServerId);
            if (item == null && int.TryParse(last, out lastId))
            {
                item = V_ServerList.F_GetServerItemById(lastId);
            }
            if (item == null && V_ServerList.loginedServers != null && V_ServerList.loginedServers.Count > 0)
            {
                item = V_ServerList.F_GetServerItemById(V_ServerList.loginedServers[0]);
            }
            if (item == null && V_ServerList.recommendServers != null && V_ServerList.recommendServers.Count > 0)
            {
                item = V_ServerList.F_GetServerItemById(V_ServerList.recommendServers[0]);
            }
            if (item == null)
            {
                item = V_ServerList.servers[0];
            }
            return item;
        }

        /// <summary>
        /// A login needs a chosen server that is open: state 4 is maintenance and state 5 waits for
        /// its opening time. A refusal shows the reason as a tip.
        /// </summary>
        public bool F_CheckSelectedServer()
        {
            if (V_CurServerItem == null)
            {
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { Localization.Get("login_noSelectServer") }, false, true);
                return false;
            }
            if (V_CurServerItem.state == 4)
            {
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { Localization.Get("login_ConnectionRefused") }, false, true);
                return false;
            }
            if (V_CurServerItem.state == 5 && V_CurServerItem.autoOpenTime != 0)
            {
                long nowMs = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                if (V_CurServerItem.autoOpenTime > nowMs)
                {
                    string msg = Localization.Get("login_ConnectionRefused1").Replace("[#S]", MU.Common.Util.F_MilliSecondTimeToTimeString(V_CurServerItem.autoOpenTime));
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { msg }, false, true);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 当前服务器的状态说明，没有则为空
        /// </summary>
        public string F_GetCurServerStateContent()
        {
            if (V_CurServerItem == null || V_ServerStates == null)
            {
                return string.Empty;
            }
            for (int i = 0; i < V_ServerStates.Count; i++)
            {
                if (V_ServerStates[i].serverId == V_CurServerItem.serverId.ToString())
                {
                    return V_ServerStates[i].content ?? string.Empty;
                }
            }
            return string.Empty;
        }
    }
}
