/*
 * Groups a server list for display: F_GetServerDic builds a dictionary from group name to servers,
 * putting logged-in servers first under a localized group, then recommended ones under another,
 * then every server under its own groupNo. Ids are turned into ServerItem objects through
 * F_GetServerItemById, and ids with no match are skipped. The dictionary is cached and is rebuilt
 * only while it is null or empty.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;
using System.Net.NetworkInformation;
namespace MU.Scence.GameLogin.Model
{
    public class ServerListDataMode
    {
        private Dictionary<string, List<ServerItem>> ServerDic=null;
        public List<int> loginedServers;
        public List<int> recommendServers;
        public List<ServerItem> servers;

        public static string m_recgroup
        {
            get
            {
                return Localization.Get ("sever_recgroup");
            }
        }
        public static string m_loginedgroup
        {
            get
            {
                return Localization.Get ("sever_loginedgroup");
            }
        }
        /// <summary>
        /// Linear scan over servers that returns the first item with a matching serverId, or null
        /// when none matches.
        /// </summary>
        public ServerItem F_GetServerItemById(int serverid)
        {
            for (int i = 0; i < servers.Count; i++) {
                if(serverid == servers[i].serverId)
                {
                    return servers[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Creates the group's list the first time the group is used, so items keep insertion order
        /// within each group.
        /// </summary>
        void F_AddServerItem(string pGroup,ServerItem pServerItem)
        {
            if (ServerDic.ContainsKey (pGroup)) {
                ServerDic [pGroup].Add (pServerItem);
            } else {
                ServerDic.Add(pGroup,new List<ServerItem>(){pServerItem});
            }
        }
        public Dictionary<string, List<ServerItem>> F_GetServerDic()
        {
            // Example: with loginedServers [3] and server 3 present, that item goes into the
            // logged-in group and again under its own groupNo, so one server can sit in several
            // groups.
            if (ServerDic == null||ServerDic.Count==0) {
                ServerDic = new Dictionary<string, List<ServerItem>> ();
                if (loginedServers != null) {
                    for (int i0 = 0; i0 < loginedServers.Count; i0++) {
                        if(F_GetServerItemById (loginedServers [i0])!=null)
                        {
                            F_AddServerItem (m_loginedgroup, F_GetServerItemById (loginedServers [i0]));
                        }
                    }
                }
                if (recommendServers != null) {
                    for (int i1 = 0; i1 < recommendServers.Count; i1++) {
                        if(F_GetServerItemById (recommendServers [i1])!=null)
                        {
                            F_AddServerItem (m_recgroup, F_GetServerItemById (recommendServers [i1]));
                        }
                    }
                }
                if (servers != null) {
                    for (int i = 0; i < servers.Count; i++) {
                        F_AddServerItem (servers[i].groupNo, servers[i]);
                    }
                }
            }
            return ServerDic;
        }
    }
    public class ServerItem
    {
        public int serverId;
        public string domain;
        public int port;
        public int state;
        public string name;
        public string groupNo;
        public long autoOpenTime;
    }
}
