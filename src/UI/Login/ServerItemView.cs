/*
 * Shows one server entry in the server selection list: its name, a state sprite, a future opening
 * time, a selected marker and the player's character on that server. F_Fresh fills the entry from
 * a ServerItem. Start initialises the view with the select-server model and binds its
 * UpdateCurServer and UpdatePlayerData events, so the marker and character info refresh later;
 * OnDestroy unbinds both. Clicking makes this server the model's current server and closes the
 * selection window.
 */
using System;
using UnityEngine;
using Core.Panel;

using MU.Scence.GameLogin;
using MU.Scence.GameLogin.Model;
using MU.Define;
using MU.Common;

namespace UI.Login
{
    public class ServerItemView : Core.MVC.View
    {
        //职业图片
        [UnityEngine.SerializeField]
        private UISprite m_UserSprite;
        [UnityEngine.SerializeField]
        private UILabel m_UserName;
        [UnityEngine.SerializeField]
        private UISprite m_LvSp;
        [UnityEngine.SerializeField]
        private UILabel m_LvLabel;
        [UnityEngine.SerializeField]
        private UITable m_table;
        //服务器名称
        [UnityEngine.SerializeField]
        private UILabel m_ServerName;
        //服务器状态
        [UnityEngine.SerializeField]
        private UISprite m_ServerState;
        //被选中的图片
        [UnityEngine.SerializeField]
        private UISprite m_SpSelect;
        //定时开放时间
        [UnityEngine.SerializeField]
        private UILabel m_OpenTime;
        /// <summary>
        /// Set only by F_Fresh when it gets a non-null item; the event handlers and OnClick read
        /// it.
        /// </summary>
        private MU.Scence.GameLogin.Model.ServerItem m_ServerItem;

        void Start()
        {
            Init(MU.Scence.GameLogin.SelectServerMgr.GetInstance().V_SelectServerMode);
            this.BindModel(EM_SelectServerEventType.UpdateCurServer, OnUpdateCurServer);
            this.BindModel(EM_SelectServerEventType.UpdatePlayerData, OnUpdatePlayerData);
        }

        protected override void OnDestroy()
        {
            this.UnBindModel(EM_SelectServerEventType.UpdateCurServer, OnUpdateCurServer);
            this.UnBindModel(EM_SelectServerEventType.UpdatePlayerData, OnUpdatePlayerData);
        }

        public void F_Fresh(ServerItem serverItem)
        {
            if (serverItem != null)
            {
                m_ServerItem = serverItem;
                m_ServerName.text = serverItem.name;
                
                // Sprite names come from localization keys. State 5 reuses the state 4 key, and
                // any other state appends its number, so state 2 reads the key
                // "selectServer_state2".
                if (serverItem.state == 5)
                {
                    m_ServerState.spriteName = Localization.Get("selectServer_state4");
                }
                else
                {
                    m_ServerState.spriteName = Localization.Get("selectServer_state" + serverItem.state);
                }
                if (serverItem.autoOpenTime != 0)
                {
                    // autoOpenTime is in milliseconds since the Unix epoch. For example, 90,000 ms
                    // becomes 90 s, which is the epoch plus 1.5 minutes in local time. Only a time
                    // still ahead of now is written, as month-day hour:minute with a localized
                    // suffix; otherwise the label keeps its text.
                    long lSecond = serverItem.autoOpenTime / 1000;
                    DateTime dateTimeResult = DateTime.MinValue;
                    dateTimeResult = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(lSecond);
                    if (dateTimeResult > DateTime.Now)
                    {
                        m_OpenTime.text = dateTimeResult.ToString("MM-dd HH:mm") + Localization.Get("script_ServerItemView_desc0");
                    }
                }

				// The marker check compares domain, port and serverId, so a different ServerItem
				// object that describes the same server still counts as selected.
				if (SelectServerMgr.GetInstance().V_SelectServerMode != null
					&& SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem != null
					&& SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.domain == m_ServerItem.domain
					&& SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.port == m_ServerItem.port
					&& SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.serverId == m_ServerItem.serverId)
				{
					m_SpSelect.gameObject.SetActive(true);
				}
				else
				{
					m_SpSelect.gameObject.SetActive(false);
				}

                UpdatePlayerData();
            }
        }

        /// <summary>
        /// 点击
        /// </summary>
        public void OnClick()
        {
			SelectServerMgr.GetInstance().V_SelectServerMode.F_SetCurServerItem(m_ServerItem);

            UIManager.GetInstance().F_CloseWin(EM_WinType.WinSelectSever);
        }

        /// <summary>
        /// 跟新选择服务器
        /// </summary>
        /// <param name="pArgs"></param>
        void OnUpdateCurServer(params object[] pArgs)
        {
            // Here the current item is compared by reference, so only the exact object stored in
            // the model turns the marker on.
            if (SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem == m_ServerItem)
            {
                m_SpSelect.gameObject.SetActive(true);
            }
            else
            {
                m_SpSelect.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 更新角色信息
        /// </summary>
        /// <param name="pArgs"></param>
        void OnUpdatePlayerData(params object[] pArgs)
        {
            UpdatePlayerData();
        }

        void UpdatePlayerData()
        {
            PlayListDataMode playListemDataMode = SelectServerMgr.GetInstance().V_SelectServerMode.V_PlayList;
            // Only the first entry whose serverid matches this server is shown, and the method
            // then returns.
            if (playListemDataMode != null && playListemDataMode.PlayList != null)
            {
                for (int i = 0; i < playListemDataMode.PlayList.Count; i++)
                {
                    if (m_ServerItem != null && m_ServerItem.serverId == playListemDataMode.PlayList[i].serverid)
                    {
                        m_UserName.text = playListemDataMode.PlayList[i].playerName;
                        m_LvLabel.text = "lv." + playListemDataMode.PlayList[i].level;
                        Util.F_SetLevelState(playListemDataMode.PlayList[i].level, m_LvSp, m_LvLabel, false);
                        // Repositioned after the name and level labels change, so the table lays
                        // out its children again.
                        m_table.Reposition();
                        // The portrait sprite name is the localized prefix followed by the job
                        // value.
                        m_UserSprite.spriteName = Localization.Get("SelectServer_player_sp") + playListemDataMode.PlayList[i].job;
                        m_UserSprite.gameObject.SetActive(true);
                        m_UserName.gameObject.SetActive(true);
                        return;
                    }
                }
            }
            else
            {
                // The widgets are hidden only when the player list is missing; a list with no
                // matching entry leaves them as they were.
                m_UserSprite.gameObject.SetActive(false);
                m_UserName.gameObject.SetActive(false);
            }

        }
    }
}
