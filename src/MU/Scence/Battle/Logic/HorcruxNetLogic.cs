/*
 * Keeps the client-side horcrux model in HorcruxMgr in step with the server. F_InitEvent registers
 * five response handlers by message id and also subscribes to the ItemChanged event. Each handler
 * checks the cast, then writes the reply into HorcruxMgr.V_model and raises the Refresh event that
 * matches the action. The request methods only build and send messages, and the model changes when
 * the matching response arrives.
 */
using System;
using System.Collections.Generic;
using MU.Define;
using MU.Data.Net;
using MU.UI;
using Core.Net.Sockets;
using Core.Panel;

namespace MU.Scence.Battle.Logic
{
   public class HorcruxNetLogic
    {
        public HorcruxNetLogic()
        { }

        public void F_InitEvent()
        {
            MessagePool.GetInstance().F_Register(127202, typeof(ResHorcruxActivateMessage), F_ResHorcruxActivateMessage);
            MessagePool.GetInstance().F_Register(127205, typeof(ResHorcruxEnchantMessage), F_ResHorcruxEnchantMessage);
            MessagePool.GetInstance().F_Register(127201, typeof(ResHorcruxPanelMessage), F_ResHorcruxPanelMessage);
            MessagePool.GetInstance().F_Register(127204, typeof(ResHorcruxResolveMessage), F_ResHorcruxResolveMessage);
            MessagePool.GetInstance().F_Register(127203, typeof(ResHorcruxUpgradeMessage), F_ResHorcruxUpgradeMessage);
            // The event is keyed by the enum name as a string, so OnItemChange runs on every
            // ItemChanged event raised through EventMgr, not just horcrux items.
            Manager.EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), OnItemChange);
        }

        private void OnItemChange(params object[] args)
        {
            // Raises the server-list refresh first and then recomputes the red state, so both
            // follow any item change.
            HorcruxMgr.F_GetInstance().V_model.Refresh(EM_HorcruxEvent.UpdateServerHorcruxList);
            HorcruxMgr.F_GetInstance().V_model.F_FreshRedState();
        }

        public void F_ReqHorcruxActivateMessage(int id)
        {
            ReqHorcruxActivateMessage msg = new ReqHorcruxActivateMessage();
            msg.id = id;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqHorcruxEnchantMessage(int id)
        {
            ReqHorcruxEnchantMessage msg = new ReqHorcruxEnchantMessage();
            msg.id = id;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqHorcruxPanelMessage()
        {
            ReqHorcruxPanelMessage msg = new ReqHorcruxPanelMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqHorcruxUpgradeMessage(int id)
        {
            ReqHorcruxUpgradeMessage msg = new ReqHorcruxUpgradeMessage();
            msg.id = id;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// The caller's ids list is assigned to msg.items as it is given; the response reports
        /// gainCoins to the model.
        /// </summary>
        public void F_ReqHorcruxResolveMessage(List<long> ids)
        {
            ReqHorcruxResolveMessage msg = new ReqHorcruxResolveMessage();
            msg.items = ids;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        private void F_ResHorcruxActivateMessage(Message info)
        {
            ResHorcruxActivateMessage msg = info as ResHorcruxActivateMessage;
            // Each handler does nothing when the message is not of the expected type.
            if (msg != null)
            {
                // The activate event is raised before F_UpdateServerInfo and passes msg.horcrux
                // along with it, whereas the enchant and upgrade handlers update server info first
                // and raise their event with no argument.
                HorcruxMgr.F_GetInstance().V_model.Refresh(EM_HorcruxEvent.UpdateHorcruxActive, msg.horcrux);
                HorcruxMgr.F_GetInstance().V_model.F_UpdateServerInfo(msg.horcrux);
            }
        }

        private void F_ResHorcruxEnchantMessage(Message info)
        {
            ResHorcruxEnchantMessage msg = info as ResHorcruxEnchantMessage;
            if (msg != null)
            {
                HorcruxMgr.F_GetInstance().V_model.F_UpdateServerInfo(msg.horcrux);
                HorcruxMgr.F_GetInstance().V_model.Refresh(EM_HorcruxEvent.UpdateHorcruxEnchant);
            }
        }

        private void F_ResHorcruxResolveMessage(Message info)
        {
            ResHorcruxResolveMessage msg = info as ResHorcruxResolveMessage;
            if (msg != null)
            {
                HorcruxMgr.F_GetInstance().V_model.UpdateAddIcion(msg.gainCoins);
            }
        }

        private void F_ResHorcruxUpgradeMessage(Message info)
        {
            ResHorcruxUpgradeMessage msg = info as ResHorcruxUpgradeMessage;
            if (msg != null)
            {
                HorcruxMgr.F_GetInstance().V_model.F_UpdateServerInfo(msg.horcrux);
                HorcruxMgr.F_GetInstance().V_model.Refresh(EM_HorcruxEvent.UpdateHorcruxUpgarde);
            }
        }

        private void F_ResHorcruxPanelMessage(Message info)
        {
            // The full panel reply sets coins through UpdateIcion and replaces V_serverHorcruxList
            // with msg.records; unlike the other handlers, it raises no Refresh event.
            ResHorcruxPanelMessage msg = info as ResHorcruxPanelMessage;
            if (msg != null)
            {
                HorcruxMgr.F_GetInstance().V_model.UpdateIcion(msg.coins);
                HorcruxMgr.F_GetInstance().V_model.V_serverHorcruxList = msg.records;
            }
        }
    }
}
