/*
 * Connects the server's find-sister activity messages to the Hawkeye windows. F_InitEvent
 * registers seven response handlers with MessagePool, each keyed by a message id. Each handler
 * casts the incoming message, looks up the matching window through UIManager and passes it the
 * message fields. When the window is closed, most handlers drop the message, but the panel and
 * main-UI handlers open the window first and apply the data in its show callback. The init field
 * is shared by those two handlers: it is passed to F_RefreshHawkeyeUI and cleared after each
 * refresh. The public F_Req methods fill a request and send it through SocketManager.
 */
using MU.Define;
using MU.Data.Net;
using MU.UI;
using Core.Net.Sockets;
using Core.Panel;

namespace MU.Scence.Battle.Logic
{
    public class HawkeyeNetLogic
    {
        /// <summary>
        /// Passed to WinHawkeye.F_RefreshHawkeyeUI and reset to false by the panel and main-UI
        /// handlers; no shown code sets it to true.
        /// </summary>
        private bool init = false;

        public HawkeyeNetLogic()
        {
        }

        /// <summary>
        /// Must run before the server replies, because a response whose id has no registered
        /// handler here is not routed to this class.
        /// </summary>
        public void F_InitEvent()
        {
            // Each call maps a numeric message id to its message type and the method that receives
            // it, for example 736100 to ResFindYourSisterPanelMessage.
            MessagePool.GetInstance().F_Register(736100, typeof(ResFindYourSisterPanelMessage), ResFindYourSisterPanelMessage);
            MessagePool.GetInstance().F_Register(736103, typeof(ResFindYourSisterBanClickMessage), ResFindYourSisterBanClickMessage);
            MessagePool.GetInstance().F_Register(736102, typeof(ResFindYourSisterClickMessage), ResFindYourSisterClickMessage);
            MessagePool.GetInstance().F_Register(736106, typeof(ResFindYourSisterCloseAccountMessage), ResFindYourSisterCloseAccountMessage);
            MessagePool.GetInstance().F_Register(736105, typeof(ResFindYourSisterCloseStageMessage), ResFindYourSisterCloseStageMessage);
            MessagePool.GetInstance().F_Register(736101, typeof(ResFindYourSisterMainUIMessage), ResFindYourSisterMainUIMessage);
            MessagePool.GetInstance().F_Register(736111, typeof(ResFindYourSisterPigMessage), ResFindYourSisterPigMessage);
        }

        /// <summary>
        /// 寻找金妹主界面
        /// </summary>
        private void ResFindYourSisterPanelMessage(Message pInfo)
        {
            ResFindYourSisterPanelMessage msg = (ResFindYourSisterPanelMessage)pInfo;
            // The as-cast yields null when no WinHawkeyeActivity is returned, so the else branch
            // runs whenever the window is not open.
            WinHawkeyeActivity win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinHawkeyeActivity) as WinHawkeyeActivity;
            if (win != null)
            {
                win.F_RefreshActivityInfo(msg);
            }
            else
            {
                // The msg variable is captured by the lambda, so the data is applied once
                // F_ShowWin hands over the window; the null check covers a window of another type.
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinHawkeyeActivity, true, (baseWin) =>
                {
                    WinHawkeyeActivity win1 = baseWin as WinHawkeyeActivity;
                    if (win1 != null)
                    {
                        win1.F_RefreshActivityInfo(msg);
                    }
                });
            }
            // Runs for every panel message, whichever branch was taken, and does not wait for the
            // show callback.
            init = false;
        }

        private void ResFindYourSisterBanClickMessage(Message pInfo)
        {
            ResFindYourSisterBanClickMessage msg = pInfo as ResFindYourSisterBanClickMessage;
            // Ban, click, stage, finish and pig results only reach an open WinHawkeye; with no
            // window the message is discarded.
            WinHawkeye win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinHawkeye) as WinHawkeye;
            if (win != null)
            {
                win.F_DisableHandle(msg.banTime);
            }
        }

        private void ResFindYourSisterClickMessage(Message pInfo)
        {
            ResFindYourSisterClickMessage msg = pInfo as ResFindYourSisterClickMessage;
            WinHawkeye win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinHawkeye) as WinHawkeye;
            if (win != null)
            {
                // Sends the view and result from the reply back to the window that made the click
                // request.
                win.F_RefreshClickResult(msg.view,msg.result);
            }
        }

        /// <summary>
        /// 通关成功
        /// </summary>
        private void ResFindYourSisterCloseAccountMessage(Message pInfo)
        {
            ResFindYourSisterCloseAccountMessage msg = pInfo as ResFindYourSisterCloseAccountMessage;
            WinHawkeye win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinHawkeye) as WinHawkeye;
            if (win != null)
            {
                win.F_GameFinishAward(msg.successTimes, msg.itemFound);
            }

            // The main UI tip update runs even when WinHawkeye is closed, independent of the award
            // step above.
            MainUIView mainUIView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (mainUIView != null)
            {
                // Calls F_ShowActivityTip with id 10004 and false.
                mainUIView.V_PanelMainUITip.F_ShowActivityTip(10004, false);
            }
        }

        /// <summary>
        /// 关卡奖励
        /// </summary>
        private void ResFindYourSisterCloseStageMessage(Message pInfo)
        {
            ResFindYourSisterCloseStageMessage msg = pInfo as ResFindYourSisterCloseStageMessage;
            WinHawkeye win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinHawkeye) as WinHawkeye;
            if (win != null)
            {
                win.F_LevelFinishAward(msg.timeout, msg.itemFound,msg.exp,msg.money);
            }
        }

        private void ResFindYourSisterPigMessage(Message pInfo)
        {
            ResFindYourSisterPigMessage msg = (ResFindYourSisterPigMessage)pInfo;
            WinHawkeye win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinHawkeye) as WinHawkeye;
            if (win != null)
            {
                win.F_RefreshPig(msg);
            }
        }

        private void ResFindYourSisterMainUIMessage(Message pInfo)
        {
            ResFindYourSisterMainUIMessage msg = pInfo as ResFindYourSisterMainUIMessage;
            //界面已打开
            WinHawkeye win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinHawkeye) as WinHawkeye;
            if (win != null)
            {
                // Passes the current init value and then clears it, so only the first refresh
                // after init is set sees its value.
                win.F_RefreshHawkeyeUI(init, msg);
                init = false;
            }
            else
            {
                // A closed window is opened only when countDown is positive; with zero or less the
                // message is ignored and init keeps its value.
                if (msg.countDown > 0)
                {
                    UIManager.GetInstance().F_ShowWin(EM_WinType.WinHawkeye, true, (baseWin) =>
                     {
                         WinHawkeye win1 = baseWin as WinHawkeye;
                         if (win1 != null)
                         {
                             win1.F_RefreshHawkeyeUI(init, msg);
                         }
                         // init is read inside the callback, so the refresh sees the value it has
                         // when the window is handed over, and it is cleared even if the cast
                         // fails.
                         init = false;
                     });
                }
            }
        }   

        public void F_ReqFindYourSisterClick(int pViewId, int pIconId)
        {
            // pViewId fills viewId and pIconId fills targetId; the outcome comes back through
            // ResFindYourSisterClickMessage.
            ReqFindYourSisterClickMessage msg = new ReqFindYourSisterClickMessage();
            msg.viewId = pViewId;
            msg.targetId = pIconId;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// 查找小金和小白的界面
        /// </summary>
        public void F_ReqFindYourSisterPanel()
        {
            ReqFindYourSisterPanelMessage msg = new ReqFindYourSisterPanelMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// 关闭活动界面
        /// </summary>
        public void F_ReqFindYourSisterCloseStage(byte type = 0)
        {
            // With no argument, type is sent as 0; the stage outcome arrives through
            // ResFindYourSisterCloseStageMessage.
            ReqFindYourSisterCloseStageMessage msg = new ReqFindYourSisterCloseStageMessage();
            msg.type = type;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// 进入
        /// </summary>
        public void F_ReqFindYourSisterEnter()
        {
            ReqFindYourSisterEnterMessage msg = new ReqFindYourSisterEnterMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// 请求开始
        /// </summary>
        public void F_ReqFindYourSisterStart()
        {
            ReqFindYourSisterStartMessage msg = new ReqFindYourSisterStartMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }
        /// <summary>
        /// 请求播放动画 
        /// </summary>
        public void F_ReqAwardPlayAnimation(byte pType)
        {
            // pType is copied into the request's type field unchanged.
            ReqFindYourSisterPlayAnimationMessage msg = new ReqFindYourSisterPlayAnimationMessage();
            msg.type = pType;
            SocketManager.GetInstance().F_SendMsg(msg);
        }
    }
}
