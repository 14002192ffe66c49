/*
 * Keeps the client-side list of guild red packets and their log, rebuilding entries from server
 * messages and notifying the guild model after each change. GuildPacketData.F_Init copies one
 * server record, fills the title and totals from the red-packet config, reuses its opened-member
 * objects and computes its own point-tip flag. GuildPacket inserts, updates or removes those
 * entries, then F_SortPacket reorders the whole list by state group and time. The sticky
 * m_ShowPointTips flag and the edge-tracked m_ShowPacketTips flag decide, through F_PontTips and
 * F_RefPontTips, whether the main UI queue shows or clears the packet tip. Credit and charge
 * totals arrive separately and feed the next-charge lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MU.Data.Net;
using MU.Data.Config;
using MU.Common;
using MU.Manager;
using MU.Scence.Battle;
using MU.Define;
using MU.UI;
using MU.UI.Guild;
using MU.UI.RichText;
using MU.Guild;
using Core.Panel;

namespace MU.Base.Guild
{
    public class GuildPacketData
    {
        /// <summary>
        /// Creation time from the server; F_SortPacket orders state 1 and state 3 packets by it,
        /// newest first.
        /// </summary>
        public long m_CreateTime = 0;
        /// <summary>
        /// Hand-out time from the server; F_SortPacket orders state 0 and state 2 packets by it,
        /// newest first.
        /// </summary>
        public long m_SendTime = 0;
        /// <summary>
        /// 红包id
        /// </summary>
        public long m_Id = 0;
        public int m_PacketId = 0;
        /// <summary>
        /// 发送人职业
        /// </summary>
        public int m_SendJob = 0;

        public long m_PlayerId = 0;
        /// <summary>
        /// 发送人名字
        /// </summary>
        public string m_SendName = string.Empty;
        /// <summary>
        /// 红包标题
        /// </summary>
        public string m_Title = string.Empty;
        /// <summary>
        /// Title line for display: the config title passed through GuildStrParser.F_CorrectWrap, or
        /// the sender's message for player-sent and special types when that message is non-empty.
        /// </summary>
        public string m_TitleLine = string.Empty;
        /// <summary>
        /// 发送人是否是我
        /// </summary>
        public bool m_IsMe = false;
        /// <summary>
        /// 红包分发状态
        /// </summary>
        public int m_State = -1;
        /// <summary>
        /// 留言
        /// </summary>
        public string m_LeaveMessage = string.Empty;
        /// <summary>
        /// 红包类型Id
        /// </summary>
        public int m_TypeId = 0;
        /// <summary>
        /// 红包发送者id
        /// </summary>
        public long m_OwnerPlayerId = 0;
        /// <summary>
        /// 红包帮派ID
        /// </summary>
        public long m_OwnerGuildId = 0;
        /// <summary>
        /// 当前派送份数
        /// </summary>
        public int m_HandOutNum = 0;
        /// <summary>
        /// 未被拆开的红包数量
        /// </summary>
        public int m_Counter = 0;
        /// <summary>
        /// 我领取数量
        /// </summary>
        public int m_MeNum = 0;
        /// <summary>
        /// 红包总数
        /// </summary>
        public int m_TotalNum = 0;
        /// <summary>
        /// Member count copied from the config's q_hum_number.
        /// </summary>
        public int m_MinMemberNum = 0;
        public int m_RandNum = 0;
        /// <summary>
        /// Set by F_Init: true when the state is 0, or when the state is 1 and the packet is mine.
        /// </summary>
        public bool m_bPointTips = false;   //是否有未拆的红包

        /// <summary>
        /// Reused across F_Init calls: existing members are re-initialised in place, and the list
        /// is trimmed or extended to match the opened-player count.
        /// </summary>
        public List<GetPacketMember> m_GetNemberList = new List<GetPacketMember>();

        /// <summary>
        /// 初始化帮派红包
        /// </summary>
        /// <param name="Info"></param>
        public void F_Init(RedpacketInfo Info)
        {
            // If the config lookup below fails, only these five fields are refreshed and
            // everything after the early return keeps its previous value; a fresh object keeps
            // m_State at -1.
            m_Id = Info.id;
            m_TypeId = Info.typeId;
            m_CreateTime = Info.createTime;
            m_SendTime = Info.handOutTime;
            m_LeaveMessage = Info.message;
            CRedPacket redPacket = DBMgr.GetInstance().V_GuildConfigDB.F_GetCRedPacketById(Info.typeId);
            if (redPacket == null)
                return;
            m_Title = redPacket.q_describe;
            m_TitleLine = GuildStrParser.F_CorrectWrap(redPacket.q_title);
            m_TotalNum = redPacket.q_awards;
            // Player-sent and special types take their total from the message instead of the
            // config award count, and a non-empty message replaces the title line.
            if (IsPlayerSend())
            {
                if (string.IsNullOrEmpty(m_LeaveMessage) == false)
                {
                    m_TitleLine = m_LeaveMessage;
                }
                m_TotalNum = Info.total;
            }
            if (IsSpecialRedPack())
            {
                if (string.IsNullOrEmpty(m_LeaveMessage) == false)
                {
                    m_TitleLine = m_LeaveMessage;
                }
                m_TotalNum = Info.total;
            }
            m_MinMemberNum = redPacket.q_hum_number;
            m_SendJob = Info.ownerPlayerJob;
            m_SendName = Info.ownerPlayerName;
            m_IsMe = Info.ownerPlayerId == BattleMgr.GetInstance().V_UserModel.V_ID ? true : false;
            m_State = Info.state;
            m_OwnerPlayerId = Info.ownerPlayerId;
            m_OwnerGuildId = Info.ownerGuildId;
            m_HandOutNum = Info.handOutNum;
            m_Counter = Info.counter;

            // Example: 5 cached members and 3 opened players removes 2 from the front, then
            // re-initialises the remaining 3 in order; 1 cached member and 3 opened players
            // re-initialises 1 and appends 2.
            int iNumber = m_GetNemberList.Count;
            long myId = BattleMgr.GetInstance().V_UserModel.V_ID;
            m_MeNum = 0;
            //移除多余的
            for (int i = Info.openedPlayerList.Count; i < iNumber; i++)
            {
                m_GetNemberList.RemoveAt(0);
            }
            for (int i = 0; i < Info.openedPlayerList.Count; i++)
            {
                if (i < m_GetNemberList.Count)
                {
                    m_GetNemberList[i].F_Init(Info.openedPlayerList[i]);
                }
                else
                {
                    GetPacketMember member = new GetPacketMember();
                    member.F_Init(Info.openedPlayerList[i]);
                    m_GetNemberList.Add(member);
                }
                // If my id appears more than once, the last match sets m_MeNum; with no match it
                // stays 0.
                if (Info.openedPlayerList[i].playerId == myId)
                {
                    m_MeNum = Info.openedPlayerList[i].money;
                }
            }
            // State 0 raises the tip for every packet; state 1 raises it only for my own packet.
            if ((m_IsMe && m_State == 1) || m_State == 0)
            {
                this.m_bPointTips = true;
            }
            else
            {
                this.m_bPointTips = false;
            }

        }

        /// <summary>
        /// Compares the type id with the config's player-send type; this and IsSpecialRedPack both
        /// read m_TypeId, so F_Init assigns it before calling them.
        /// </summary>
        public bool IsPlayerSend()
        {
            int tempId = DBMgr.GetInstance().V_GuildConfigDB.V_PlayerSendType;
            return m_TypeId == tempId;
        }

        public bool IsSpecialRedPack()
        {
            int tempId = DBMgr.GetInstance().V_GuildConfigDB.V_SpringRedPackType;
            return m_TypeId == tempId;
        }
    }

    /// <summary>
    /// Owns the sorted packet list, the capped packet log, the tip flags and the credit and charge
    /// totals.
    /// </summary>
    public class GuildPacket
    {
        /// <summary>
        /// 红包列表
        /// </summary>
        public List<GuildPacketData> m_PacketList = new List<GuildPacketData>();
        /// <summary>
        /// 红包日志列表
        /// </summary>
        public List<DonateDaily> m_PacketDailyList = new List<DonateDaily>();
        /// <summary>
        /// 最大红包日志数
        /// </summary>
        public int m_MaxLog = 20;
        /// <summary>
        /// Whether the packet tip is currently in the main UI queue; F_RefPontTips flips it only on
        /// a change, so the tip is inserted or cleared once.
        /// </summary>
        public bool m_ShowPacketTips = false;

        /// <summary>
        /// 红包积分
        /// </summary>
        public int m_PacketCredit = 0;
        /// <summary>
        /// 总充值值
        /// </summary>
        public int m_ChargeSum = 0;

        /// <summary>
        /// Set whenever an incoming packet has its point-tip flag; only F_ClearPointFlag resets it.
        /// </summary>
        bool m_ShowPointTips = false;

        /// <summary>
        /// 帮派红包信息
        /// </summary>
        /// <param name="msg"></param>
        public void F_Init(ResRadPacketInfoListMessage msg)
        {
            // Replaces the whole list; m_ShowPointTips is not reset here, so a tip raised by an
            // earlier list stays raised.
            m_PacketList.Clear();
            for (int i = 0; i < msg.infos.Count; i++)
            {
                GuildPacketData data = new GuildPacketData();
                data.F_Init(msg.infos[i]);
                m_PacketList.Add(data);
                if (m_ShowPointTips == false && data.m_bPointTips)
                {
                    m_ShowPointTips = true;
                }
            }
            // Sorting happens before the event so listeners read the ordered list.
            F_SortPacket();
            GuildMgr.GetInstance().v_model.F_RefreshEvent(EM_GuildModelMsg.GuildPacketList);
        }

        /// <summary>
        /// Reports whether the guild packet function is open for the player.
        /// </summary>
        public bool F_PacketOpen()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.GuildPacket))
            {
                return true;
            }
            return false;
        }

        public void F_PacketNoOpenTips()
        {
            // Shows the system message with this config id as a tip; nothing is shown when that
            // config entry is missing.
            CSystemmessage message = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(999030);
            if (message != null)
            {
                object[] args = {
                                    message.q_system_message
                                };
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, args);
            }
        }

        public void  F_PacketFunctionOpen()
        {
            // When the function is closed, the cached lists are emptied and the four packet
            // windows are closed; the point, tip and event refresh below run in both cases.
            if (!FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.GuildPacket))
            {
                F_Clear();
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinGuildPacket);
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinGuildPacketInfo);
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinGuildPacketSend);
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinGuildPacketExplain);
            }
            GuildMgr.GetInstance().v_model.F_RefeshPoint();
            F_RefPontTips();
            GuildMgr.GetInstance().v_model.F_RefreshEvent(EM_GuildModelMsg.GuildPacketFunctionOpen);
        }
        /// <summary>
        /// 红包信息变更
        /// </summary>
        /// <param name="iType"></param>
        /// <param name="Info"></param>
        public void F_PacketChange(byte iType, RedpacketInfo Info)
        {
            // Type 4 removes the packet; type 2 for a packet not in the list is ignored; every
            // other case inserts or refreshes it and re-sorts. Removal skips the sort because
            // dropping an entry keeps the rest in order.
            GuildPacketData data = GetGuildPacket(Info.id);
            if (iType == 4)
            {
                if (data != null)
                {
                    m_PacketList.Remove(data);
                    GuildMgr.GetInstance().v_model.F_RefreshEvent(EM_GuildModelMsg.GuildPacketChange);
                }
            }
            else if (iType == 2 && data == null)
            {
                
            }
            else
            {
                   ChangePacket(Info);
                    F_SortPacket();
                    GuildMgr.GetInstance().v_model.F_RefreshEvent(EM_GuildModelMsg.GuildPacketChange);
            }
        }

        public void F_PacketOpen(RedpacketInfo Info)
        {
            // ChangePacket appends the packet when it is new, so the lookup after sorting finds it
            // unless its state is outside 0 to 3; in that case F_SortPacket has dropped it and no
            // event is raised.
            ChangePacket(Info);
            F_SortPacket();
            GuildPacketData data = GetGuildPacket(Info.id);
            if (data != null)
            {
                GuildMgr.GetInstance().v_model.F_RefreshEvent(EM_GuildModelMsg.GuildPacketOpen, data);
            }
        }

        /// <summary>
        /// Linear search by packet id; returns the first match or null.
        /// </summary>
        public GuildPacketData GetGuildPacket(long Id)
        {
            for (int i = 0; i < m_PacketList.Count; i++)
            {
                if (m_PacketList[i].m_Id == Id)
                {
                    return m_PacketList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Upsert: a new GuildPacketData is appended before F_Init, so it sits in the list even if
        /// its config lookup fails; the caller re-sorts afterwards.
        /// </summary>
        public void ChangePacket(RedpacketInfo Info)
        {
            GuildPacketData data = GetGuildPacket(Info.id);
            if (null == data)
            {
                data = new GuildPacketData();
                this.m_PacketList.Add(data);
            }
            data.F_Init(Info);
            if (data.m_bPointTips == true)
            {
                m_ShowPointTips = true;
            }
        }

        /// <summary>
        /// Returns the first state 0 packet owned by the given player in current list order, which
        /// after F_SortPacket is the one with the latest send time, or null.
        /// </summary>
        public GuildPacketData GetOpenPacket(long plId)
        {
            for (int i = 0; i < m_PacketList.Count;i++ )
            {
                if (m_PacketList[i].m_OwnerPlayerId == plId && m_PacketList[i].m_State == 0)
                {
                    return m_PacketList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the list as five groups in this order: state 0, state 1 mine, state 1 others,
        /// state 2, state 3. An entry with any other state, such as the initial -1, joins no group
        /// and so leaves the list.
        /// </summary>
        public void F_SortPacket()
        {
            List<GuildPacketData> listOriginPacket = new List<GuildPacketData>();
            List<GuildPacketData> listMeOpenPacket = new List<GuildPacketData>();
            List<GuildPacketData> listOpenPacket = new List<GuildPacketData>();
            List<GuildPacketData> listOtherMemberPacket = new List<GuildPacketData>();
            List<GuildPacketData> listOtherMemberOpentPacket = new List<GuildPacketData>();
            for (int i = 0; i < m_PacketList.Count; i++)
            {
                switch (m_PacketList[i].m_State)
                {
                    case 0:
                        listOriginPacket.Add(m_PacketList[i]);
                        break;
                    case 1:
                        if (m_PacketList[i].m_IsMe == true)
                        {
                            listMeOpenPacket.Add(m_PacketList[i]);
                        }
                        else
                        {
                            listOpenPacket.Add(m_PacketList[i]);
                        }
                        break;
                    case 2:
                        listOtherMemberPacket.Add(m_PacketList[i]);
                        break;
                    case 3:
                        listOtherMemberOpentPacket.Add(m_PacketList[i]);
                        break;
                }
            }
            // Descending comparator: for send times 200 and 100, 200 - 100 > 0 returns -1, so the
            // later packet comes first.
            listOriginPacket.Sort(delegate (GuildPacketData a, GuildPacketData b)
            {
                if (a.m_SendTime - b.m_SendTime > 0)
                {
                    return -1;
                }
                else if (a.m_SendTime - b.m_SendTime < 0)
                {
                    return 1;
                }
                return 0;
            });
            // The state 1 and state 3 groups use creation time instead of send time, also newest
            // first.
            listMeOpenPacket.Sort(delegate (GuildPacketData a, GuildPacketData b)
            {
                if (a.m_CreateTime - b.m_CreateTime > 0)
                {
                    return -1;
                }
                else if (a.m_CreateTime - b.m_CreateTime < 0)
                {
                    return 1;
                }
                return 0;
            });
            listOpenPacket.Sort(delegate (GuildPacketData a, GuildPacketData b)
            {
                if (a.m_CreateTime - b.m_CreateTime > 0)
                {
                    return -1;
                }
                else if (a.m_CreateTime - b.m_CreateTime < 0)
                {
                    return 1;
                }
                return 0;
            });
            listOtherMemberPacket.Sort(delegate (GuildPacketData a, GuildPacketData b)
            {
                if (a.m_SendTime - b.m_SendTime > 0)
                {
                    return -1;
                }
                else if (a.m_SendTime - b.m_SendTime < 0)
                {
                    return 1;
                }
                return 0;
            });
            listOtherMemberOpentPacket.Sort(delegate (GuildPacketData a, GuildPacketData b)
            {
                if (a.m_CreateTime - b.m_CreateTime > 0)
                {
                    return -1;
                }
                else if (a.m_CreateTime - b.m_CreateTime < 0)
                {
                    return 1;
                }
                return 0;
            });
            // The list is cleared only after every entry has been copied into a group list.
            this.m_PacketList.Clear();
            m_PacketList.AddRange(listOriginPacket);
            m_PacketList.AddRange(listMeOpenPacket);
            m_PacketList.AddRange(listOpenPacket);
            m_PacketList.AddRange(listOtherMemberPacket);
            m_PacketList.AddRange(listOtherMemberOpentPacket);
        }

        /// <summary>
        /// Formats one log line from the localized template with the time text, filtered sender
        /// name, config description and config award count, then parses it into rich-text form.
        /// </summary>
        public void AddPacketDaily(RedpacketLog gl)
        {
            string timeTxt = Util.GetDetailTimeTxtBySecond_m(gl.time) + " ";
            CRedPacket redPacketCfg = DBMgr.GetInstance().V_GuildConfigDB.F_GetCRedPacketById(gl.typeId);
            string name = GuildStrParser.F_FilterName(gl.playerInfo.playerName);
            // The shown value comes from the config award count, not from the log record.
            string value = string.Empty + redPacketCfg.q_awards;
            DonateDaily daily = new DonateDaily();
            List<PlayerInfoParam> tlistPlayerInfo = new List<PlayerInfoParam>();
            List<GoodsInfoRes> tlistGoods = new List<GoodsInfoRes>();
            List<MapInfoParam> tlistMapInfo = new List<MapInfoParam>();
            List<string> tlistOther = new List<string>();
            string strMsg = string.Format(Localization.Get("HongBaoTip_2"), timeTxt, name, redPacketCfg.q_describe, value);
            daily.v_Condition = Util.F_ParseStr(strMsg, tlistPlayerInfo, tlistGoods, tlistMapInfo, tlistOther);
            daily.V_Info.V_goods = tlistGoods;
            // Keeps at most m_MaxLog entries by dropping the oldest: with 20 stored, a new line
            // first removes index 0.
            if (m_PacketDailyList.Count >= m_MaxLog)
            {
                m_PacketDailyList.RemoveAt(0);
            }
            m_PacketDailyList.Add(daily);
        }

        /// <summary>
        /// True when any packet has state 0, or when the sticky flag is set and any packet has its
        /// own point-tip flag.
        /// </summary>
        public bool F_PontTips()
        {
            for (int i = 0; i < m_PacketList.Count; i++)
            {
                if ((m_ShowPointTips == true && m_PacketList[i].m_bPointTips == true) || m_PacketList[i].m_State == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Narrower than F_PontTips: only state 0 packets count, and the sticky flag is ignored.
        /// </summary>
        public bool F_GetTips()
        {
            for (int i = 0; i < m_PacketList.Count; i++)
            {
                if (m_PacketList[i].m_State == 0)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Edge-triggered: inserts the queue tip only when m_ShowPacketTips goes from false to
        /// true, and clears it only on the reverse. The flag flips even when the main view is
        /// missing, so the tip is not retried until the state changes back.
        /// </summary>
        public void F_RefPontTips()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.GuildPacket) && F_PontTips())
            {
                if (m_ShowPacketTips == false)
                {
                    m_ShowPacketTips = true;
                    MainUIView mainView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
                    if (mainView != null && mainView.V_QueueTip != null)
                    {
                        mainView.V_QueueTip.F_InsertTip(EM_QueueTip.GuildPacketMsg, null);
                    }
                }
            }
            else
            {
                if (m_ShowPacketTips == true)
                {
                    m_ShowPacketTips = false;
                    MainUIView mainView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
                    if (mainView != null && mainView.V_QueueTip != null)
                    {
                        mainView.V_QueueTip.F_ClearTip(EM_QueueTip.GuildPacketMsg);
                    }
                }
            }
        }

        /// <summary>
        /// 红包积分信息同步
        /// </summary>
        /// <param name="info"></param>
        public void RadPacketExtraInfo(ResRadPacketExtraInfoMessage info)
        {
            // A null message leaves credit and charge sum unchanged and raises no event.
            if (info == null) return;

            this.m_PacketCredit = info.credit;
            this.m_ChargeSum = info.chargeSum;

            GuildMgr.GetInstance().v_model.F_RefreshEvent(EM_GuildModelMsg.GuildRadPacketExtraInfo);
        }



        /// <summary>
        /// After this, F_PontTips counts only state 0 packets until a new packet sets the flag
        /// again.
        /// </summary>
        public void F_ClearPointFlag()
        {
            m_ShowPointTips = false;
            GuildMgr.GetInstance().v_model.F_RefreshEvent(EM_GuildModelMsg.GuildPacketChange);
        }

        /// <summary>
        /// 获取帮派红包下一个奖励充值数值
        /// </summary>
        /// <returns></returns>
        public int F_GetRedPacketNextChargeValue()
        {
            // Returns the first q_get_value, in the config list's order, that is strictly above
            // m_ChargeSum, or -1 when none is. Example: values 100, 300 and 500 with a charge sum
            // of 300 give 500.
            int iValue = -1;
            List<CRedPacket> listRedPacket = DBMgr.GetInstance().V_GuildConfigDB.F_GetRedPacketChargeList();
            for(int i = 0; i < listRedPacket.Count; i++)
            {
                if (listRedPacket[i].q_get_value > m_ChargeSum)
                {
                    iValue = listRedPacket[i].q_get_value;
                    break;
                }
            }
            
            return iValue;
        }

        /// <summary>
        /// Empties the packet list and log; credit, charge sum and both tip flags keep their
        /// values.
        /// </summary>
        public void F_Clear()
        {
            m_PacketList.Clear();
            m_PacketDailyList.Clear();
        }
    }


}
