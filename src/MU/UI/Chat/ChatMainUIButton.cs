/*
 * Keeps the chat toolbar's team and guild buttons in step with the player's team, guild and
 * current map, and turns press, release and drag-out on their voice buttons into recording calls
 * on ChatVoice. Start hooks model events, map-load events and button delegates, and each of them
 * funnels into F_Refresh, which shows or hides the buttons from the user model's TEAMID and
 * GUILDID. Voice state lives in two fields: m_ChatType records which channel was last pressed, and
 * m_IsTouch guards against a second press before a release. When a channel's button is hidden
 * while that channel is the active one, the pending recording is cleared and the microphone icon
 * is hidden.
 */
using UnityEngine;
using MU;
using MU.Define;
using Core.Panel;
using MU.Data;
using MU.Entity;
using MU.Manager;

namespace MU.UI.Chat
{
    /// <summary>
    /// 聊天主界面button
    /// </summary>
    public class ChatMainUIButton : BaseTabPanel 
    {
        [SerializeField] private UIGrid m_Grid;
        [SerializeField] private GameObject m_TeamBtn = null;                   // 小隊按鍵
        [SerializeField] private GameObject m_GuildBtn = null;                  // 公會按鍵
        [SerializeField] private UIEventTrigger m_TeamVoiceChat = null;         // 小隊語音聊天按鍵
        [SerializeField] private UIEventTrigger m_GuildVoiceChat = null;        // 公會語音聊天按鍵
        [SerializeField] private GameObject m_VoiceIcon = null;                 // 麥克風ICON
        /// <summary>
        /// Set on every accepted press, even when the level check or ChatVoice refuses, so only a
        /// release can reopen pressing.
        /// </summary>
        private bool m_IsTouch = false;                                         // 語言錄製中
        /// <summary>
        /// Only set by a press, never reset, so after one press it keeps naming the last channel
        /// used.
        /// </summary>
        private EM_ChatType m_ChatType = EM_ChatType.NONE;                      // 聊天频道
             
        void Start()
        {
            Init(Scence.Battle.BattleMgr.GetInstance().V_UserModel);
            BindModel(EM_PlayerEvent.AddGuildTilte, OnGuildChange);
            BindModel(EM_PlayerEvent.DelGuildTilte, OnGuildChange);
            BindModel(EM_Property.TEAMID, OnTeamChange);

            // 小隊語音聊天
            EventDelegate.Add(m_TeamVoiceChat.onPress, OnTeamPressVoiceChat);               // 按下開始說話
            EventDelegate.Add(m_TeamVoiceChat.onRelease, OnTeamReleaseVoiceChat);           // 鬆開停止說話
            EventDelegate.Add(m_TeamVoiceChat.onDragOut, OnClearRecordChat);                // 按在說話按鈕外面

            // 公會語音聊天
            EventDelegate.Add(m_GuildVoiceChat.onPress, OnGuildPressVoiceChat);             // 按下開始說話
            EventDelegate.Add(m_GuildVoiceChat.onRelease, OnGuildReleaseVoiceChat);         // 鬆開停止說話
            EventDelegate.Add(m_GuildVoiceChat.onDragOut, OnClearRecordChat);               // 按在說話按鈕外面;

            EventMgr.GetInstance().AddEventHandler(EM_EventType.MapAllLoadingFinish.ToString(), MapAllLoadingFinish);
            // Unity calls OnEnable before Start on first activation, so the buttons are refreshed
            // twice when the panel first appears.
            F_Refresh();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.MapAllLoadingFinish.ToString(), MapAllLoadingFinish);
        }

        void OnEnable()
        {
            F_Refresh();
        }

        /// <summary>
        /// 公會改變
        /// </summary>
        /// <param name="obj"></param>
        void OnGuildChange(params object[] obj)
        {
            F_Refresh();
        }

        /// <summary>
        /// 隊伍改變
        /// </summary>
        /// <param name="obj"></param>
        void OnTeamChange(params object[] obj)
        {
            F_Refresh();
        }

        /// <summary>
        /// 地圖加載結束
        /// </summary>
        void MapAllLoadingFinish(params object[] obj)
        {
            // 巨人戰場要RP「聊天系統介面」，隱藏掉「公會聊天按鈕」
            if (Scence.Battle.TitansWarMgr.GetInstance().V_Model.F_IsInTitansBattle())
            {
                m_GuildBtn.SetActive(false);
                if (m_ChatType == EM_ChatType.GROUP)
                    OnClearRecord();
                // NGUI lays the grid out again on its next update so the hidden button leaves no
                // gap.
                m_Grid.repositionNow = true;
            }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        void F_Refresh()
        {
            // 小隊聊天
            if (Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.TEAMID) > 0)
                m_TeamBtn.SetActive(true);
            else
            {
                m_TeamBtn.SetActive(false);
                if (m_ChatType == EM_ChatType.TEAM)
                    OnClearRecord();
            }

            // 公會聊天
            if (Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GUILDID) > 0)
            {
                m_GuildBtn.SetActive(true);
                // Re-applies the Titans battlefield rule, since the guild button was just shown
                // above and would otherwise appear there.
                MapAllLoadingFinish();
            }
            else
            {
                m_GuildBtn.SetActive(false);
                if (m_ChatType == EM_ChatType.GROUP)
                    OnClearRecord();
            }
                
            m_Grid.repositionNow = true;
        }

        #region 語音聊天
        
        void OnTeamPressVoiceChat()
        {
            m_ChatType = EM_ChatType.TEAM;
            OnStartRecord();
        }

        void OnTeamReleaseVoiceChat()
        {
            OnReleaseVoiceChat();
        }

        void OnGuildPressVoiceChat()
        {
            m_ChatType = EM_ChatType.GROUP;
            OnStartRecord();
        }

        void OnGuildReleaseVoiceChat()
        {
            OnReleaseVoiceChat();
        }

        /// <summary>
        /// 訊息發送檢查
        /// </summary>
        bool CommonSendCheck()
        {
            User userModel = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel;

            // 等級不足
            object[] param;
            // Only the team channel has a level gate; a guild press always passes.
            if (m_ChatType == EM_ChatType.TEAM && userModel.F_GetProperty(EM_Property.LEVEL) < ChatConstant.MIN_LEVEL_TEAM)
            {
                var config = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(108008);
                if (config != null)
                {
                    // The [#s1] placeholder in system message 108008 is filled with the team
                    // minimum level before it is shown as a tip.
                    param = new object[] { config.q_system_message.Replace("[#s1]", "" + ChatConstant.MIN_LEVEL_TEAM), };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, param, false, true);           
                }
                
                // Refuses even when the message config is missing, just without a tip.
                return false;
            }
            return true;
        }

        void OnStartRecord()
        {
            if (m_IsTouch)
                return;

            // OnStopRecord is handed to ChatVoice as its callback; the icon shows only when both
            // the check and the recording start succeed.
            if (CommonSendCheck() && ChatVoice.GetInstance().F_StartRecord(OnStopRecord, m_ChatType, 0) == true)
                m_VoiceIcon.SetActive(true);

            m_IsTouch = true;
        }
        
        /// <summary>
        /// 清除錄音暫存
        /// </summary>
        void OnClearRecordChat()
        {
            // CancelInvoke drops every pending Invoke on this component, so repeated drag-outs
            // restart the half-second delay instead of queuing several clears.
            this.CancelInvoke();
            // The name must match the OnClearRecord method exactly, since Invoke finds it by
            // string.
            this.Invoke("OnClearRecord", 0.5f);
        }

        void OnClearRecord()
        {
            ChatVoice.GetInstance().F_ClearRecord();
            // Clearing also hides the icon; m_IsTouch is left for the next release to reset.
            OnStopRecord();
        }

        void OnStopRecord()
        {
            m_VoiceIcon.SetActive(false); 
        }

        void OnReleaseVoiceChat()
        {
            // Ignores a release with no accepted press before it.
            if (!m_IsTouch)
                return;

            ChatVoice.GetInstance().F_StopRecord();
            m_IsTouch = false;
        }

        #endregion
    }
}
