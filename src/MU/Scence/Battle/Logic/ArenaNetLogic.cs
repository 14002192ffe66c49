/*
 * Connects the arena screens to the server. F_InitEvent registers four response handlers with
 * MessagePool, and the three F_Req methods send requests with no fields set through SocketManager.
 * Each handler casts the incoming Message to its registered type and passes the fields to the
 * WinArena, WinArenaDone or MainUIView windows found through UIManager. The class keeps no state
 * of its own. Nothing is received until F_InitEvent has been called, because there is no
 * constructor that registers the handlers.
 */
using Core.Net.Sockets;
using Core.Panel;
using MU.Data.Net;
using MU.UI;
using UnityEngine;
using MU.Define;

namespace MU.Scence.Battle.Logic
{
    public class ArenaNetLogic
    {
        /// <summary>
        /// 初始化消息事件响应
        /// </summary>
        public void F_InitEvent()
        {
            //领奖状态返回
            MessagePool.GetInstance().F_Register(700006, typeof(ResFightImageAwardsMessage), MyResArenaAwardsMessage);
            //竞技场信息
            MessagePool.GetInstance().F_Register(700007, typeof(ResFightImagePanelMessage), MyResArenaPanelMessage);
            //竞技场结果
            MessagePool.GetInstance().F_Register(700008, typeof(ResFightImageResultMessage), MyResArenaDoneMessage);
			//竞技场副本
			MessagePool.GetInstance().F_Register(700013, typeof(ResFightImageDungeonMessage), MyResArenaDungeonMessage);
        }

        /// <summary>
        /// Updates the arena window whether it is open or not. An open WinArena is refreshed at
        /// once. Otherwise the window is shown and refreshed in the callback once it exists, so the
        /// panel data still reaches it.
        /// </summary>
        private void MyResArenaPanelMessage(Message pInfo)
        {
            // This is a direct cast, so a message of another type throws InvalidCastException
            // instead of giving null.
            ResFightImagePanelMessage msg = (ResFightImagePanelMessage)pInfo;
            WinArena win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinArena) as WinArena;
            if (win != null)
            {
                win.F_Refresh(msg);
            }
            else
            {
                // The delegate captures msg, so the same panel data is applied to the window that
                // UIManager hands back; the as-cast skips a window of another type.
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinArena, true, delegate(Core.Panel.BaseWindow baseWin) 
                {
                    WinArena winArena = baseWin as WinArena;
                    if (winArena != null)
                    {
                        winArena.F_Refresh(msg);
                    }
                }, true, false, false);
            }
        }

        private void MyResArenaDoneMessage(Message pInfo)
        {
            ResFightImageResultMessage msg = (ResFightImageResultMessage)pInfo;
            // A result always opens WinArenaDone, with success, exp, score, continuous, extraExp
            // and extraScore passed in the order F_Refresh takes them.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinArenaDone, true, delegate(Core.Panel.BaseWindow baseWin)
            {
                WinArenaDone win = baseWin as WinArenaDone;
                if (win != null)
                {
                    win.F_Refresh(msg.success, msg.exp, msg.score, msg.continuous, msg.extraExp, msg.extraScore);
                }
            }, true, false, false);
        }

        private void MyResArenaAwardsMessage(Message pInfo)
        {
            ResFightImageAwardsMessage msg = (ResFightImageAwardsMessage)pInfo;
            // Unlike the panel handler, this one only updates a WinArena that is already open; if
            // the window is closed, firstBlood and fiveFight are dropped and not shown later.
            WinArena win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinArena) as WinArena;
            if (win != null)
            {
                win.refresh(msg.firstBlood, msg.fiveFight);
            }
        }

        private void MyResArenaDungeonMessage(Message pInfo)
        {
            ResFightImageDungeonMessage msg = (ResFightImageDungeonMessage)pInfo;
            // The dungeon type is set before the window check, so the model records ArenaDungeon
            // even when MainUIView is not found.
            DungeonMgr.GetInstance().V_Model.V_CurDungeonType = EM_DungeonType.ArenaDungeon;
			MainUIView mainUIView = (MainUIView)Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
			if (mainUIView != null)
			{
				// The dungeon id, model id and end time are copied into a new DungeonBean with
				// type fixed at 8 before it is handed to the main view.
				DungeonBean beanDungenInfo=new DungeonBean();
				beanDungenInfo.dungeonId=msg.dungeonId;
				beanDungenInfo.moduleId=msg.dungeonModelId;
				beanDungenInfo.endTime=msg.endTime;
				beanDungenInfo.type=8;
				mainUIView.F_RefreshDungeonInfo(beanDungenInfo);
			}
        }

        /// <summary>
        /// 与服务器通讯
        /// </summary>
        public void F_ReqArenaPanelMessage()
        {
            // The request is built with no fields set and sent without waiting for a reply; the
            // method returns nothing and changes no state.
            ReqFightImagePanelMessage msg=new ReqFightImagePanelMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqArenaFirstAwardMessage()
        {
            ReqFightImageFirstBloodMessage msg = new ReqFightImageFirstBloodMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqArenaFifthAwardMessage()
        {
            ReqFightImageFiveFightMessage msg = new ReqFightImageFiveFightMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }
    }
}
