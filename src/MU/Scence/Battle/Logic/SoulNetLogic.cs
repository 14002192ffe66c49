/*
 * Handles soul network traffic: the constructor registers handlers for responses 720404 to 720406,
 * and two request methods send messages through SocketManager. The info and light-up responses
 * both overwrite the model's V_AddAttribute dictionary in place with three values read by fixed
 * position (index 0 attack, 1 defense, 2 HP), then call a model update. The total response only
 * updates the soul value.
 */
using System.Collections.Generic;
using Core.Net;
using Core.Net.Sockets;
using MU.Common;
using MU.Data.Net;
using MU.Define;
using MU.UI.Soul;

namespace MU.Scence.Battle.Logic
{
    public class SoulNetLogic
    {
        public SoulNetLogic()
        {
            InitEvent();
        }

        private void InitEvent()
        {
            MessagePool.GetInstance().F_Register(720404, typeof(ResSoulInfoMessage), ResSoulInfo);
            MessagePool.GetInstance().F_Register(720405, typeof(ResSoulLightMessage), ResSoulLightInfo);
            MessagePool.GetInstance().F_Register(720406, typeof(ResSoulTotalMessage), ResSoulTotal);
        }

        private void ResSoulInfo(Message pInfo)
        {
            ResSoulInfoMessage castInfo = pInfo as ResSoulInfoMessage;

            // This is the model's own dictionary, so writing into it changes the model directly;
            // the indexer adds a missing key or replaces an existing one, and attrbutes must hold
            // at least three entries.
            Dictionary<EM_Property, int> tmpAddAttribute = SoulMgr.GetInstance().V_Model.V_AddAttribute;

            tmpAddAttribute[EM_Property.ATTACK] = castInfo.attrbutes[0];
            tmpAddAttribute[EM_Property.DEFENSE] = castInfo.attrbutes[1];
            tmpAddAttribute[EM_Property.HP] = castInfo.attrbutes[2];

            // The attributes are written first, so this update already sees the new values.
            SoulMgr.GetInstance().V_Model.F_UpdateAllAttrs(castInfo.soulIds, castInfo.soul);
        }

        private void ResSoulLightInfo(Message pInfo)
        {
            ResSoulLightMessage castInfo = pInfo as ResSoulLightMessage;

            // Same fixed positions as in ResSoulInfo.
            Dictionary<EM_Property, int> tmpAddAttribute = SoulMgr.GetInstance().V_Model.V_AddAttribute;

            tmpAddAttribute[EM_Property.ATTACK] = castInfo.attrbutes[0];
            tmpAddAttribute[EM_Property.DEFENSE] = castInfo.attrbutes[1];
            tmpAddAttribute[EM_Property.HP] = castInfo.attrbutes[2];

            SoulMgr.GetInstance().V_Model.F_SoulLightUpdateInfo(castInfo.soulId, castInfo.soul);
        }

        private void ResSoulTotal(Message pInfo)
        {
            ResSoulTotalMessage castInfo = pInfo as ResSoulTotalMessage;

            SoulMgr.GetInstance().V_Model.F_UpdateSoulValue(castInfo.soul);
        }

        public void F_ReqSoulInfo()
        {
            ReqSoulInfoMessage req = new ReqSoulInfoMessage();

            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// The result comes back on 720405 through ResSoulLightInfo.
        /// </summary>
        public void F_ReqLightUpSoul(int pSoulId)
        {
            ReqSoulLightMessage req = new ReqSoulLightMessage();
            req.soulId = pSoulId;

            SocketManager.GetInstance().F_SendMsg(req);
        }
    }
}
