/*
 * Turns the server's offline-hook messages into client state and decides which summary window to
 * pop up once a map finishes loading. F_InitEvent must run first: it binds three message ids to
 * handlers and subscribes to the map-loaded event. An offline report fills the user model and
 * V_OffLineGetInfo, then raises m_bOffLineShow. OnMapLoadingFinish reads and clears that flag to
 * show the offline window, or otherwise considers the puppet gain window. The send methods only
 * build requests; the replies arrive later through the registered handlers.
 */
using UnityEngine;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.UI;
using Core.Timer;
using MU.Define;
using MU.Manager;
using Core.Panel;
using MU.Base.OffLine;
using MU.Base;
using MU.Data;
using MU.Tool;

namespace MU.Scence.Battle.Logic
{
    /// <summary>
    /// 离线挂机相关
    /// </summary>
    public class OffLineNetLogic
    {
        /// <summary>
        /// 离线信息
        /// </summary>
        public OffLineGetInfo V_OffLineGetInfo = new OffLineGetInfo();

        /// <summary>
        /// 是否打开界面
        /// </summary>
        public bool m_bOffLineShow = false;

        public OffLineNetLogic()
        {
        }

        /// <summary>
        /// 初始化事件
        /// </summary>
        public void F_InitEvent()
        {
            // Each numeric id is paired with the message type and handler for that reply; until
            // this runs, none of the handlers in this class receive anything.
            MessagePool.GetInstance().F_Register(701100, typeof(ResOfflineLurceMessage), ReceiveOffLineMsg);
            MessagePool.GetInstance().F_Register(701101, typeof(ResHookPositionMessage), ReceiveOffLineSetting);
            MessagePool.GetInstance().F_Register(701102, typeof(ResHookSeekMessage), ResDieSeekSuccess);

            // Completed map loads are where queued windows get shown, see OnMapLoadingFinish.
            EventMgr.GetInstance().AddEventHandler(EM_EventType.MapAllLoadingFinish.ToString(), OnMapLoadingFinish);
        }

        private void ReceiveOffLineMsg(Message pInfo)
        {
            ResOfflineLurceMessage netMsg = pInfo as ResOfflineLurceMessage;

            // Overload resolution picks the ResOfflineLurceMessage version, which also fills
            // V_OffLineGetInfo before the flag is raised.
            SetOffLineValueFromMsg(netMsg);
            m_bOffLineShow = true;
        }

        /// <summary>
        /// 挂机设置改变
        /// </summary>
        /// <param name="pInfo"></param>
        private void ReceiveOffLineSetting(Message pInfo)
        {
            ResHookPositionMessage netMsg = pInfo as ResHookPositionMessage;

            // Uses the ResHookPositionMessage overload, which only updates the user model's
            // offline settings and leaves V_OffLineGetInfo and m_bOffLineShow alone.
            SetOffLineValueFromMsg(netMsg);
        }

        //寻回死亡经验返回
        private void ResDieSeekSuccess(Message pInfo)
        {
            ResHookSeekMessage rmsg = pInfo as ResHookSeekMessage;
            // The reply only reaches the user if the offline window is currently open; otherwise
            // nothing happens here.
            WinOffLineCount wos = UIManager.GetInstance().F_GetWindowByType(EM_WinType.OffLineInfo) as WinOffLineCount;
            if (null != wos)
            {
                wos.F_SeekExpSucess();
            }
        }

        #region send

        /// <summary>
        /// 发送修改挂机设置
        /// </summary>
        public void F_SendChangeSettingMsg()
        {
            ReqHookSettingMessage sendMsg = new ReqHookSettingMessage();

            // The local toggle is sent as 1 or 0 in the defined field, matching how replies are
            // read back with defined == 1.
            if (BattleMgr.GetInstance().V_UserModel.V_OffLineInfo.V_UseOffLine)
            {
                sendMsg.defined = 1;
            }
            else
            {
                sendMsg.defined = 0;
            }

            SocketManager.GetInstance().F_SendMsg(sendMsg);
        }
        /// <summary>
        /// 获取离线挂机位置信息
        /// </summary>
        public void F_SendGetOffLineInfo()
        {
            ReqHookPositionMessage sendMsg = new ReqHookPositionMessage();

            SocketManager.GetInstance().F_SendMsg(sendMsg);
        }


        /// <summary>
        /// 请求返还死亡经验
        /// </summary>
        public void F_ReqDieSeekExp()
        {
            ReqHookSeekMessage sendMsg = new ReqHookSeekMessage();

            SocketManager.GetInstance().F_SendMsg(sendMsg);
        }

        #endregion

        #region tool



        /// <summary>
        /// 设置离线挂机信息
        /// </summary>
        private void SetOffLineValueFromMsg(ResHookPositionMessage pMsg)
        {
            BattleMgr.GetInstance().V_UserModel.F_SetOffLineInfo(pMsg.usableTime, pMsg.activeTime, pMsg.defined == 1,
                pMsg.mapId, pMsg.definedPos);
        }

        /// <summary>
        /// 离线消息
        /// </summary>
        /// <param name="pMsg"></param>
        private void SetOffLineValueFromMsg(ResOfflineLurceMessage pMsg)
        {
            // defined arrives as a number and only 1 counts as true.
            BattleMgr.GetInstance().V_UserModel.V_OffLineInfo.F_SetOffLineInfo(pMsg.usableTime, pMsg.activeTime, pMsg.defined == 1,
                pMsg.mapId, pMsg.definedPos);
            V_OffLineGetInfo.V_IsHasLurce = pMsg.lurce == 1;
            V_OffLineGetInfo.V_UseOffLineTime = pMsg.useTime;
            // Remaining time is the sum of both pools, e.g. usableTime 3600 and activeTime 1800
            // give 5400.
            V_OffLineGetInfo.V_LeftOffLineTime = pMsg.usableTime + pMsg.activeTime;
            V_OffLineGetInfo.V_GetExp = pMsg.exp;
            V_OffLineGetInfo.V_GetGold = pMsg.money;
            V_OffLineGetInfo.V_CostGold = pMsg.consume;
            V_OffLineGetInfo.V_OldLv = pMsg.startlevel;
            V_OffLineGetInfo.V_NewLv = pMsg.endLevel;
            V_OffLineGetInfo.V_PlayerDeadTime = pMsg.deadDate;
            V_OffLineGetInfo.V_AttackPlayerDead = pMsg.killerName;
            // Only killType 2 marks a death caused by another player.
            V_OffLineGetInfo.V_DeadByPlayer = pMsg.killType == 2;
            V_OffLineGetInfo.V_BagFullTime = pMsg.backpackFullDate;
            V_OffLineGetInfo.magicbookStartLevel = pMsg.magicbookStartLevel;
            V_OffLineGetInfo.magicbookEndLevel = pMsg.magicbookEndLevel;
            V_OffLineGetInfo.magicbookSwallowExp = pMsg.magicbookSwallowExp;
            V_OffLineGetInfo.magicbookSwallowCount = pMsg.magicbookSwallowCount;
            V_OffLineGetInfo.V_ReviveInfoList = pMsg.offlineHookReviveInfoList;
            V_OffLineGetInfo.V_SeekExp = pMsg.seekExp;

            //获得装备
            if (!string.IsNullOrEmpty(pMsg.equips))
            {
                string[] sArrayEqus = pMsg.equips.Split('|');
                foreach (string sEqu in sArrayEqus)
                {
                    string[] sArray = sEqu.Split('_');
                    EM_EquQuality emQua = (EM_EquQuality)int.Parse(sArray[0]);
                    if (emQua == EM_EquQuality.Orange)
                    {
                        V_OffLineGetInfo.V_GetItem1 = int.Parse(sArray[1]);
                    }
                    else if (emQua == EM_EquQuality.Purple)
                    {
                        V_OffLineGetInfo.V_GetItem2 = int.Parse(sArray[1]);
                    }
                    else if (emQua == EM_EquQuality.Blue)
                    {
                        V_OffLineGetInfo.V_GetItem3 = int.Parse(sArray[1]);
                    }
                    else if (emQua == EM_EquQuality.White)
                    {
                        V_OffLineGetInfo.V_GetItem4 = int.Parse(sArray[1]);
                    }
                    else if (emQua == EM_EquQuality.Red)
                    {
                        V_OffLineGetInfo.V_GetItem5 = int.Parse(sArray[1]);
                    }
                }
            }

            //分解装备
            if (!string.IsNullOrEmpty(pMsg.sellEquip))
            {
                string[] sArrayEqus = pMsg.sellEquip.Split('|');
                foreach (string sEqu in sArrayEqus)
                {
                    string[] sArray = sEqu.Split('_');
                    // Only entries whose first field is 1 pass this check, and they are stored in
                    // V_SellItem4 when that value is the White quality.
                    if (int.Parse(sArray[0]) == 1)
                    {
                        EM_EquQuality emQua = (EM_EquQuality)int.Parse(sArray[0]);
                        if (emQua == EM_EquQuality.White)
                        {
                            V_OffLineGetInfo.V_SellItem4 = int.Parse(sArray[1]);
                        }
                    }
                }
            }

            //杀怪
            if (!string.IsNullOrEmpty(pMsg.killMonster))
            {
                // killMonster uses the same "type_count" pairs, with Boss, Elite and Normal counts
                // going to their own fields; other monster types are skipped and repeats
                // overwrite.
                string[] sArrayEqus = pMsg.killMonster.Split('|');
                foreach (string sEqu in sArrayEqus)
                {
                    string[] sArray = sEqu.Split('_');
                    EM_MonsterType emType = (EM_MonsterType)int.Parse(sArray[0]);
                    if (emType == EM_MonsterType.Boss)
                    {
                        V_OffLineGetInfo.V_KillBossNum = int.Parse(sArray[1]);
                    }
                    else if (emType == EM_MonsterType.Elite)
                    {
                        V_OffLineGetInfo.V_KillMgrNum = int.Parse(sArray[1]);
                    }
                    else if (emType == EM_MonsterType.Normal)
                    {
                        V_OffLineGetInfo.V_KillMonsterNum = int.Parse(sArray[1]);
                    }
                }
            }
            if (!string.IsNullOrEmpty(pMsg.openfunctionType))
            {
                // openfunctionType is a '_'-separated list of function ids, appended to
                // V_OpenFunList in order.
                string[] fArrayEqus = pMsg.openfunctionType.Split('_');
                foreach (string fEqu in fArrayEqus)
                {
                    int nfuntype = int.Parse(fEqu);
                    V_OffLineGetInfo.V_OpenFunList.Add(nfuntype);
                }
            }

            // Reports each level gained during the session, e.g. startlevel 10 and endLevel 13
            // report 11, 12 and 13; no call is made when the level did not rise.
            for (int i = pMsg.startlevel + 1; i <= pMsg.endLevel; i++)
            {
                PhoneHelper.GetInstance().F_AddEventLevel(i);
            }
        }

        /// <summary>
        /// 地图加载完成
        /// </summary>
        private void OnMapLoadingFinish(params object[] arg1)
        {
            // The offline report takes priority; the puppet gain window is only considered when no
            // report is pending.
            if (m_bOffLineShow)
            {
                // Cleared before the timer is set so later map loads do not show the same report
                // again.
                m_bOffLineShow = false;
                // The window is opened from a timer with a delay of 1000 rather than inside the
                // map-loaded event itself.
                TimerHeap.AddTimer(1000, 0, () =>
                     {
                         UIManager.GetInstance().F_ShowWin(EM_WinType.OffLineInfo, true);
                     });
            }
            else if (PuppetMgr.GetInstance().V_Model.V_ShowPuppetGainWin && PuppetMgr.GetInstance().V_Model.HasPuppetGain())
            {
                // The flag is cleared even when the checks below return early, so inside
                // cross-server play, a cross-server dungeon or a Titans battle the gain window is
                // skipped, not postponed.
                PuppetMgr.GetInstance().V_Model.V_ShowPuppetGainWin = false;
                if (CrossServerMgr.GetInstance().V_NetLogic.F_GetShow() == true
                    || DungeonMgr.GetInstance().V_Model.V_CurDungeonType == MU.Define.EM_DungeonType.CrossServer
                    || TitansWarMgr.GetInstance().V_Model.F_IsInTitansBattle())
                {
                    return;
                }
                TimerHeap.AddTimer(1000, 0, () =>
                {
                    UIManager.GetInstance().F_ShowWin(EM_WinType.WinPuppetGain, true);
                });
            }
            
            
            
        }
        #endregion
    }
}
