/*
 * Connects the server's diamond messages to the ring model held by RingMgr. F_InitEvent must run
 * first so that five response ids are registered with MessagePool. Each handler copies the
 * server's level, step and exp into a new DiamondData and passes it to the model. The F_Req
 * methods only build a request and send it through SocketManager; results arrive later through the
 * registered handlers, not as return values.
 */
using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Base.Ring;
using MU.Data.Net;
using MU.Define;
using MU.Ring;
namespace MU.Scence.Battle.Logic
{
    public class DiamondLogic 
    {
        public DiamondLogic()
        {
        }

        /// <summary>
        /// Each id is bound to the message type it is decoded as and to the handler that receives
        /// it; the private handlers below are reached only through these registrations.
        /// </summary>
        public void F_InitEvent()
        {
            MessagePool.GetInstance().F_Register(700320, typeof(ResTreasureDiamondBaptizeMessage), new MessagePool.NetMessageCallback(ResBaptize));
            MessagePool.GetInstance().F_Register(700321, typeof(ResTreasureDiamondMessage), new MessagePool.NetMessageCallback(ResDiamond));
            MessagePool.GetInstance().F_Register(700322, typeof(ResTreasureDiamondRemoveSealMessage), new MessagePool.NetMessageCallback(ResRemoveSeal));
            MessagePool.GetInstance().F_Register(700323, typeof(ResTreasureDiamondUpLevMessage), new MessagePool.NetMessageCallback(ResDiamondUplevel));
            MessagePool.GetInstance().F_Register(700324, typeof(ResTreasureDiamondSkillMessage), new MessagePool.NetMessageCallback(ResDiamondSkill));
        }

        private void ResBaptize(Message pInfo)
        {
            if (pInfo == null)
                return;
            var resMessage = (ResTreasureDiamondBaptizeMessage)pInfo;
            var newData = new DiamondData();
            newData.v_level = resMessage.ringInfo.level;
            // The server's step field is stored as v_quality, and every handler here maps it the
            // same way.
            newData.v_quality = resMessage.ringInfo.step;
            newData.v_exp = resMessage.ringInfo.exp;

            var dataDic = RingMgr.GetInstance().v_model.v_diamonds;
            // The Baptize event needs the old exp and quality, so it is raised before
            // V_UpdateDiamond replaces the entry. A type not yet in the dictionary gets no event,
            // only the update.
            if (dataDic.ContainsKey(resMessage.type))
            {
                var oldExp = dataDic[resMessage.type].v_exp;
                var quality = dataDic[resMessage.type].v_quality;
                RingMgr.GetInstance().v_model.F_RefreshEvent(EM_DiamondModelMsg.Baptize, oldExp, newData.v_exp, quality, newData.v_quality);
            }

            RingMgr.GetInstance().v_model.V_UpdateDiamond(resMessage.type, newData, true, false);
        }

        private void ResDiamond(Message pInfo)
        {
            if (pInfo == null)
                return;
            var resMessage = (ResTreasureDiamondMessage)pInfo;
            // If rings is null, an empty list is still passed on, so the model is refreshed with
            // no diamonds instead of being left as it was.
            var dataList =  new List<DiamondData>();
            if (resMessage.rings != null)
            {
                foreach (TreasureDiamondInfo g_i in resMessage.rings)
                {
                    var newData = new DiamondData();
                    newData.v_level = g_i.level;
                    newData.v_quality = g_i.step;
                    newData.v_exp = g_i.exp;
                    dataList.Add(newData);
                }
            }
            RingMgr.GetInstance().v_model.V_RefreshAllDiamond(dataList);
        }

        private void ResRemoveSeal(Message pInfo)
        {
            if (pInfo == null)
                return;
            var resMessage = (ResTreasureDiamondRemoveSealMessage)pInfo;
            var newData = new DiamondData();
            newData.v_level = resMessage.ringInfo.level;
            newData.v_quality = resMessage.ringInfo.step;
            newData.v_exp = resMessage.ringInfo.exp;
            // This is the same update as ResDiamondUplevel, except that the last argument is true
            // here and false there.
            RingMgr.GetInstance().v_model.V_UpdateDiamond(resMessage.type, newData, true, true);
        }

        private void ResDiamondUplevel(Message pInfo)
        {
            if (pInfo == null)
                return;
            var resMessage = (ResTreasureDiamondUpLevMessage)pInfo;
            var newData = new DiamondData();
            newData.v_level = resMessage.ringInfo.level;
            newData.v_quality = resMessage.ringInfo.step;
            newData.v_exp = resMessage.ringInfo.exp;
            RingMgr.GetInstance().v_model.V_UpdateDiamond(resMessage.type, newData, true, false);
        }

        private void ResDiamondSkill(Message pInfo)
        {
            // Only the unlocked skill's model id is forwarded; no DiamondData is built for this
            // message.
            var resMessage = (ResTreasureDiamondSkillMessage)pInfo;            
            RingMgr.GetInstance().v_model.V_UpdateUnloakSkill(resMessage.skillModelId);
        }

        //请求洗练
        public void F_ReqBaptize(int type, int modelId)
        {
            // itemModelId carries the modelId argument. The matching response type is registered
            // under 700320 and handled by ResBaptize.
            var req = new ReqTreasureDiamondBaptizeMessage();
            req.type = type;
            req.itemModelId = modelId;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        //移除封印
        public void F_ReqRemoveSeal(int type)
        {
            // Only the diamond type is sent; ResRemoveSeal handles the matching response under
            // 700322.
            var req = new ReqTreasureDiamondRemoveSealMessage();
            req.type = type;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        //升级
        public void F_ReqLvUp(int type)
        {
            // Only the diamond type is sent; ResDiamondUplevel handles the matching response under
            // 700323.
            var req = new ReqTreasureDiamondUpLevMessage();
            req.type = type;
            SocketManager.GetInstance().F_SendMsg(req);
        }
    }
}
