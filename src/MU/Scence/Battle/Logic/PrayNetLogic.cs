/*
 * Sends pray requests and handles the two pray replies, passing data to the pray window only when
 * it is open. The info reply also updates the task model's remaining pray count and drives the
 * pray operate tip, which is switched on either at once or by a timer when the gold cooldown ends.
 * F_InitEvent must be called before any reply is handled.
 */
using UnityEngine;
using Core.Panel;
using Core.Net.Sockets;
using MU.UI;
using MU.Define;
using MU.Data;
using MU.Data.Net;
using Core.Timer;
using MU.Task;

namespace MU.Scence.Battle.Logic
{
    public class PrayNetLogic
    {
        public PrayNetLogic()
        { }

        /// <summary>
        /// Id of the pending timer that turns the pray tip back on; 0 means none is pending.
        /// </summary>
        private uint timeid;

        /// <summary>
        /// 初始化事件
        /// </summary>
        public void F_InitEvent()
        {
            MessagePool.GetInstance().F_Register(528332, typeof(ResPrayInfoMessage), ResPrayInfoHandler);
            MessagePool.GetInstance().F_Register(528333, typeof(ResPrayMessage), ResPrayResultToClientHandler);
        }

        /// <summary>
        /// 请求祈福界面信息
        /// </summary>
        public void F_ReqPrayInfo()
        {
            ReqPrayInfoMessage sendMsg = new ReqPrayInfoMessage();
            SocketManager.GetInstance().F_SendMsg(sendMsg);
        }
        /// <summary>
        /// 进行祈福
        /// </summary>
        /// <param name="pType"></param>
        public void F_ReqPray(EM_PrayType pType)
        {
            ReqPrayMessage sendMsg = new ReqPrayMessage();
            // The pray type is sent as a byte, so its enum values must fit in 0 to 255.
            sendMsg.type = (byte)pType;
            SocketManager.GetInstance().F_SendMsg(sendMsg);

            // The event is recorded right after sending, before the server has confirmed the
            // result.
            VersionManager.AddImportantEvent(ImportantEvent.Pray);
        }

        /// <summary>
        /// 返回祈福信息
        /// </summary>
        /// <param name="info"></param>
        private void ResPrayInfoHandler(Message info)
        {
            ResPrayInfoMessage respMsg = info as ResPrayInfoMessage;
            WinPray win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinPray) as WinPray;
            if (null != win)
            {             
                win.F_RefreshPrayInfo(respMsg.prayInfo);
            }
            // Updated even when the pray window is closed, so task code still sees the remaining
            // experience pray count.
            TaskMgr.GetInstance().v_model.V_iPayNum = respMsg.prayInfo.prayExpRemainTimes;
            SetPrayRedMaskTip(respMsg.prayInfo.prayGoldCd, respMsg.prayInfo.prayGoldRemainTimes);
        }


        /// <summary>
        /// 祈福结果
        /// </summary>
        /// <param name="info"></param>
        private void ResPrayResultToClientHandler(Message info)
        {
            ResPrayMessage respMsg = info as ResPrayMessage;



            WinPray win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinPray) as WinPray;
            if (null != win)
            {
                // isSuccess arrives as a number; only 1 counts as success.
                win.F_OnPrayResult(respMsg.type,respMsg.isSuccess == 1);
            }
        }


        /// <summary>
        /// 设置图标显示
        /// </summary>
        private void SetPrayRedMaskTip(int sec, int prayRemainNum)
        {
            // Any earlier timer is cancelled first so a newer info reply replaces, rather than
            // adds to, the pending tip switch.
            if (timeid != 0)
            {
                TimerHeap.DelTimer(timeid);
                timeid = 0;
            }
            // With no cooldown the tip is switched on only if prays remain; with none left the tip
            // is left as it was.
            if (sec <= 0)
            {
                if (prayRemainNum > 0)
                {
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Pray, true);
                }
                return;
            }
            // During a cooldown with prays left, the tip is hidden now and shown when the cooldown
            // ends, e.g. sec 90 schedules the timer at 90000; with no prays left nothing changes
            // and no timer is set.
            if (prayRemainNum > 0)
            {
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Pray, false);
                timeid = TimerHeap.AddTimer((uint)(sec * 1000), 0, ()=>
                {
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Pray, true);
                });
            }
        }     
    }
}
