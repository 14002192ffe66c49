/*
 * Keeps the system-message table loaded through the config manager and hands out message entries
 * filtered by the local player's level, formatting their text with arguments. It also holds a
 * queue of delayed network messages. F_GetDelayMsg records the id of the notice it returns so the
 * parameterless F_RemoveDelayMsg can drop it later. Several global config entries are read lazily:
 * lists of delayed message ids, and a jail-exit notice id. The jail-exit notice must first be
 * matched by F_IsOutJailNoticeMsg before F_SendTransMsg will send a map-change request.
 */
namespace MU.Data.Config
{
    using System;
    using System.Collections.Generic;
    using MU.Base.DB;

    public class CSystemmessageConfigDB : ConfigBase
    {
        /// <summary>
        /// Keyed by message id, filled by InitSysMsg; after unload it is cleared but not nulled, so
        /// lookups return null instead of throwing.
        /// </summary>
        private Dictionary<int, CSystemmessage> m_SysMsg;
        private List<Message> m_DelayMsgList = new List<Message>();
        /// <summary>
        /// Nulled on unload so F_GetCheckTrickPkBuff rebuilds it from config on the next call.
        /// </summary>
        private List<int> m_CheckTrickPkBuff;
        private CGlobal config;
        /// <summary>
        /// Id of the notice last returned by F_GetDelayMsg; zero means none is being shown.
        /// </summary>
        private int nowShowMsgId;
        private CGlobal outJailMessageCfg;
        /// <summary>
        /// Non-zero only between a matching F_IsOutJailNoticeMsg and F_SendTransMsg or
        /// F_ResetOutJailTransMsg.
        /// </summary>
        private int outJailMsgId;

        public override void F_InitConfigInfo()
        {
            this.InitSysMsg();
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            if (this.m_SysMsg != null)
            {
                this.m_SysMsg.Clear();
            }
            if (this.m_DelayMsgList != null)
            {
                this.m_DelayMsgList.Clear();
            }
            if (this.m_CheckTrickPkBuff != null)
            {
                this.m_CheckTrickPkBuff.Clear();
                this.m_CheckTrickPkBuff = null;
            }
        }

        /// <summary>
        /// Level bounds are inclusive: with q_min_level 10 and q_max_level 20, a level-25 player
        /// gets null. With no user model, the entry is returned unfiltered.
        /// </summary>
        public CSystemmessage GetSystemMessageConfig(int id)
        {
            if (this.m_SysMsg.ContainsKey(id))
            {
                if (MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel != null)
                {
                    if ((MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Level >= this.m_SysMsg[id].q_min_level) && (MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Level <= this.m_SysMsg[id].q_max_level))
                    {
                        return this.m_SysMsg[id];
                    }
                }
                else
                {
                    return this.m_SysMsg[id];
                }
            }
            return null;
        }

        /// <summary>
        /// Looks the id up through the DBMgr-registered instance, not necessarily this one. It logs
        /// and returns an empty string when the entry is missing or filtered out by level.
        /// </summary>
        public string Get(int id, params object[] objs)
        {
            CSystemmessage systemMessageConfig = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(id);
            if (systemMessageConfig == null)
            {
                Debuger.LogError("CSystemMessage找不到，id:" + id);
                return string.Empty;
            }
            return MU.Common.Util.F_ParseStaticStr(systemMessageConfig.q_system_message, objs);
        }

        private void InitSysMsg()
        {
            this.m_SysMsg = CfgManager.GetInstance().getAllCfgItems<int, CSystemmessage>(CSystemmessage.TableName);
        }

        public void F_AddDelayMsg(Message msg)
        {
            // Duplicate adds are ignored, so each message object is queued at most once.
            if (!this.m_DelayMsgList.Contains(msg))
            {
                this.m_DelayMsgList.Add(msg);
            }
        }

        /// <summary>
        /// The config entry is cached after the first successful read. Its string value is a
        /// '|'-separated id list, for example "5|7" matches msgId 7. Each part goes through
        /// int.Parse, so a non-numeric part throws.
        /// </summary>
        public bool F_IsDelayMessage(int msgId)
        {
            if (this.config == null)
            {
                this.config = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(0x3a0);
            }
            if (this.config == null)
            {
                return false;
            }
            string[] strArray = this.config.q_string_value.Split(new char[] { '|' });
            for (int i = 0; i < strArray.Length; i++)
            {
                if (int.Parse(strArray[i]).Equals(msgId))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first queued SystemNoticeMessage, not necessarily the first item, and leaves
        /// it queued; messages of other types are skipped.
        /// </summary>
        public Message F_GetDelayMsg()
        {
            if (this.m_DelayMsgList.Count > 0)
            {
                for (int i = 0; i < this.m_DelayMsgList.Count; i++)
                {
                    Net.SystemNoticeMessage message = this.m_DelayMsgList[i] as Net.SystemNoticeMessage;
                    if (message != null)
                    {
                        this.nowShowMsgId = message.messageId;
                        return this.m_DelayMsgList[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Clears nowShowMsgId whenever the given message was queued, even if it was not the one
        /// being shown.
        /// </summary>
        public void F_RemoveDelayMsg(Message msg)
        {
            if (this.m_DelayMsgList.Contains(msg))
            {
                this.nowShowMsgId = 0;
                this.m_DelayMsgList.Remove(msg);
            }
        }

        /// <summary>
        /// Removes queued notices whose messageId equals the id recorded by F_GetDelayMsg.
        /// </summary>
        public void F_RemoveDelayMsg()
        {
            for (int i = 0; i < this.m_DelayMsgList.Count; i++)
            {
                Net.SystemNoticeMessage message = this.m_DelayMsgList[i] as Net.SystemNoticeMessage;
                if ((message != null) && (message.messageId == this.nowShowMsgId))
                {
                    this.nowShowMsgId = 0;
                    this.m_DelayMsgList.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Matches against the config's integer value and remembers the id, which arms
        /// F_SendTransMsg.
        /// </summary>
        public bool F_IsOutJailNoticeMsg(int msgId)
        {
            if (this.outJailMessageCfg == null)
            {
                this.outJailMessageCfg = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(0x3a1);
            }
            if (this.outJailMessageCfg == null)
            {
                return false;
            }
            if (this.outJailMessageCfg.q_int_value == msgId)
            {
                this.outJailMsgId = msgId;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same cached config's string value as the transfer id and the player's LINE
        /// property as the line. V_UserModel is dereferenced without a null check. The armed id is
        /// cleared only after sending, so one match yields one request.
        /// </summary>
        public void F_SendTransMsg()
        {
            if (this.outJailMsgId != 0)
            {
                if (this.outJailMessageCfg != null)
                {
                    Net.ReqChangeMapByMoveMessage message = new Net.ReqChangeMapByMoveMessage();
                    message.line = (int)MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(MU.Define.EM_Property.LINE);
                    message.tranId = int.Parse(this.outJailMessageCfg.q_string_value);
                    Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(message);
                    this.outJailMsgId = 0;
                }
            }
        }

        public void F_ResetOutJailTransMsg()
        {
            if (this.outJailMsgId != 0)
            {
                this.outJailMsgId = 0;
            }
        }

        /// <summary>
        /// Unlike F_IsDelayMessage, it re-reads the config on each call and splits on ';'.
        /// </summary>
        public bool F_IsDelayAfterLoadingViewShow(int iMsgId)
        {
            CGlobal globalConfig = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(0x3e1);
            if (globalConfig != null)
            {
                string[] strArray = globalConfig.q_string_value.Split(new char[] { ';' });
                for (int i = 0; i < strArray.Length; i++)
                {
                    int delayMsgId = int.Parse(strArray[i]);
                    if (delayMsgId == iMsgId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The list stays null when the config entry is missing, so the read is retried on each
        /// call until it succeeds.
        /// </summary>
        public List<int> F_GetCheckTrickPkBuff()
        {
            if (this.m_CheckTrickPkBuff == null)
            {
                CGlobal globalConfig = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(0x3ed);
                if (globalConfig != null)
                {
                    string[] strArray = globalConfig.q_string_value.Split(new char[] { ';' });
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        if (this.m_CheckTrickPkBuff == null)
                        {
                            this.m_CheckTrickPkBuff = new List<int>();
                        }
                        int item = int.Parse(strArray[i]);
                        this.m_CheckTrickPkBuff.Add(item);
                    }
                }
            }
            return this.m_CheckTrickPkBuff;
        }
    }
}
