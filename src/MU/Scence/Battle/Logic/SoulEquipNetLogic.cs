/*
 * Connects the soul equipment protocol to the model held by SoulEquipMgr. The constructor
 * registers four response handlers with MessagePool, so creating the object is what hooks them up.
 * Each handler casts the incoming message, wraps its raw payload in client objects (SoulEquipInfo
 * or CEquipItem) and passes them to a receive method on V_Model. The public request methods only
 * build a message and send it through SocketManager, and results come back later through the
 * registered handlers rather than as return values.
 */
using System.Collections.Generic;
using Core.Net;
using Core.Net.Sockets;
using MU.Bag;
using MU.Common;
using MU.Data.Net;
using MU.Define;
using MU.Property;
using MU.UI.Soul;

namespace MU.Scence.Battle.Logic
{
    public class SoulEquipNetLogic
    {
        public SoulEquipNetLogic()
        {
            InitEvent();
        }

        private void InitEvent()
        {
            // Each registration ties one numeric message id to the response class and the handler
            // that receives it.
            MessagePool.GetInstance()
                       .F_Register(700301, typeof (ResGetSoulEquipDataMessage),
                                   ResGetSoulEquipDataMessage);

            MessagePool.GetInstance()
                       .F_Register(700302, typeof (ResUnloadSoulEquipMessage),
                                   ResUnloadSoulEquipMessage);

            MessagePool.GetInstance()
                .F_Register(700303, typeof (ResWearSoulEquipMessage),
                ResWearSoulEquipMessage);

            MessagePool.GetInstance()
                       .F_Register(700304,
                                   typeof (ResOpenSoulEquipLabelMessage), ResOpenSoulEquipLabelMessage);
        }

        private void ResGetSoulEquipDataMessage(Message pInfo)
        {
            // The handler relies on the pool delivering the type registered for 700301.
            ResGetSoulEquipDataMessage castInfo = pInfo as ResGetSoulEquipDataMessage;

            Dictionary<int, SoulEquipInfo> tmpAllLabels = new Dictionary<int, SoulEquipInfo>();

            // Keys are list positions, not label numbers from the payload: three labels in the
            // response become keys 0, 1 and 2, and an empty list still yields an empty map that is
            // passed on.
            for (int i = 0; i < castInfo.labelsInfo.Count; i++)
            {
                SoulEquipInfo tmpInfo = new SoulEquipInfo(castInfo.labelsInfo[i]);
                tmpAllLabels.Add(i, tmpInfo);
            }

            // The model receives the whole rebuilt map in one call.
            SoulEquipMgr.GetInstance().V_Model.F_RecvSoulEquipInfo(tmpAllLabels);
        }

        private void ResUnloadSoulEquipMessage(Message pInfo)
        {
            ResUnloadSoulEquipMessage castInfo = pInfo as ResUnloadSoulEquipMessage;

            int label = castInfo.label;
            int kind = castInfo.kind;

            // The label and kind sent back by the server identify which slot was emptied.
            SoulEquipMgr.GetInstance().V_Model.F_RecvSoulEquipDischarge(label, kind);
        }

        private void ResWearSoulEquipMessage(Message pInfo)
        {
            ResWearSoulEquipMessage castInfo = pInfo as ResWearSoulEquipMessage;

            int label = castInfo.label;
            // The raw equipment payload is wrapped in a CEquipItem before the model sees it.
            CEquipItem equip = new CEquipItem(castInfo.equip);

            SoulEquipMgr.GetInstance().V_Model.F_RecvSoulEquipWear(label, equip);
        }

        //打开其他玩家界面
        private void ResOpenSoulEquipLabelMessage(Message pInfo)
        {
            ResOpenSoulEquipLabelMessage castInfo = pInfo as ResOpenSoulEquipLabelMessage;

            // Only one label arrives here, and it goes to F_OpenOtherSoulEquip rather than into
            // the full label map built by the 700301 handler.
            SoulEquipInfo info = new SoulEquipInfo(castInfo.labelInfo);

            SoulEquipMgr.GetInstance().V_Model.F_OpenOtherSoulEquip(info);
        }

        public void F_ReqGetSoulEquipData()
        {
            ReqGetSoulEquipDataMessage req = new ReqGetSoulEquipDataMessage();

            // The reply is handled by ResGetSoulEquipDataMessage.
            SocketManager.GetInstance().F_SendMsg(req);
        }

        public void F_ReqUnloadSoulEquip(int pIndex, int pKind)
        {
            ReqUnloadSoulEquipMessage req = new ReqUnloadSoulEquipMessage();
            // pIndex is sent in the label field.
            req.label = pIndex;
            req.kind = pKind;

            SocketManager.GetInstance().F_SendMsg(req);
        }

        public void F_ReqWearSoulEquip(int pIndex, long pEquipId)
        {
            ReqWearSoulEquipMessage req = new ReqWearSoulEquipMessage();
            req.label = pIndex;
            // The item to wear is identified by its long equipment id, not by a bag slot.
            req.equipId = pEquipId;

            SocketManager.GetInstance().F_SendMsg(req);
        }
    }
}
