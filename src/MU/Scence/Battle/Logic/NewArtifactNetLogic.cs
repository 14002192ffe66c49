/*
 * Mirrors the server's artifact state into NewArtifactMgr's model and sends artifact requests. The
 * constructor registers seven handlers. Each handler casts its message with a null check and
 * builds model items with F_CreateEquipItem or F_CreateEquipItems before updating. An info reply
 * replaces the whole state, while embed, strengthen, upgrade, add, remove and unlock replies patch
 * it. For upgrades, a location of 1 marks a bag artifact in both the request and the reply, and
 * any other value goes to the embedded slot chosen by kind.
 */
using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Define;

namespace MU.Scence.Battle.Logic
{
    public class NewArtifactNetLogic
    {
        public NewArtifactNetLogic()
        {
            InitEvent();
        }

        /// <summary>
        /// 初始化网络
        /// </summary>
        private void InitEvent()
        {
            // Registration happens in the constructor, so handlers are live as soon as an instance
            // exists.
            MessagePool.GetInstance().F_Register(813014, typeof(ResFetishEmbedMessage), ResFetishEmbedMessage);
            MessagePool.GetInstance().F_Register(813011, typeof(ResFetishInfoMessage), ResFetishInfoMessage);
            MessagePool.GetInstance().F_Register(813012, typeof(ResFetishStrengthenMessage), ResFetishStrengthenMessage);
            MessagePool.GetInstance().F_Register(813013, typeof(ResFetishUpgradeMessage), ResFetishUpgradeMessage);
            MessagePool.GetInstance().F_Register(813015, typeof(ResFetishAddMessage), ResFetishAddMessage);
            MessagePool.GetInstance().F_Register(813016, typeof(ResFetishRemoveMessage), ResFetishRemoveMessage);
            MessagePool.GetInstance().F_Register(813017, typeof(ResFetishUnlockMessage), ResFetishUnlockMessage);
        }

        /// <summary>
        /// 装配法宝
        /// </summary>
        /// <param name="info"></param>
        private void ResFetishEmbedMessage(Message info)
        {
            ResFetishEmbedMessage msg = info as ResFetishEmbedMessage;
            // A message of another type casts to null and is ignored; every handler below uses the
            // same guard.
            if (msg != null)
            {
                // operateType 1 puts the built item into slot kind; any other value removes it
                // from that slot.
                if (msg.operateType == 1)
                {
                    NewArtifactMgr.GetInstance().V_Model.F_UpdateEmbledByPosANdInfo(msg.kind, NewArtifactMgr.GetInstance().V_Model.F_CreateEquipItem(msg.embedFetishInfo));
                }
                else//卸下
                {
                    NewArtifactMgr.GetInstance().V_Model.F_RemoveEmbledByPosANdInfo(msg.kind, NewArtifactMgr.GetInstance().V_Model.F_CreateEquipItem(msg.embedFetishInfo));
                }
            }
        }

        /// <summary>
        /// 法宝信息
        /// </summary>
        /// <param name="info"></param>
        private void ResFetishInfoMessage(Message info)
        {
            ResFetishInfoMessage msg = info as ResFetishInfoMessage;
            if (msg != null)
            {
                //解锁
                NewArtifactMgr.GetInstance().V_Model.V_unlockStep = msg.unlockStep;
                //强化剩余次数
                NewArtifactMgr.GetInstance().V_Model.V_strengNum = msg.leftNum;
                //背包里的
                NewArtifactMgr.GetInstance().V_Model.fetishPack = NewArtifactMgr.GetInstance().V_Model.F_CreateEquipItems(msg.fetishPack);
                //已解锁的
                NewArtifactMgr.GetInstance().V_Model.unlockFetishs = msg.unlockFetishs;
                //已装配的
                NewArtifactMgr.GetInstance().V_Model.embedFethis = NewArtifactMgr.GetInstance().V_Model.F_CreateEquipItems(msg.embedFethis);

                // The red tip check runs only after every field has been replaced, so it reads the
                // new state.
                NewArtifactMgr.GetInstance().V_Model.F_ShowRedTip();
            }
        }

        /// <summary>
        /// 法宝强化
        /// </summary>
        /// <param name="info"></param>
        private void ResFetishStrengthenMessage(Message info)
        {
            ResFetishStrengthenMessage msg = info as ResFetishStrengthenMessage;
            if (msg != null)
            {
                //强化剩余次数
                NewArtifactMgr.GetInstance().V_Model.V_strengNum = msg.leftNum;

                NewArtifactMgr.GetInstance().V_Model.F_UpdateStrengthInfo(msg.fetishLocation, NewArtifactMgr.GetInstance().V_Model.F_CreateEquipItem(msg.fetishInfo));
            }
        }

        /// <summary>
        /// 法宝突破
        /// </summary>
        /// <param name="info"></param>
        private void ResFetishUpgradeMessage(Message info)
        {
            ResFetishUpgradeMessage msg = info as ResFetishUpgradeMessage;
            if (msg != null)
            {
                //如果是背包法宝升级
                if (msg.fetishLocation == 1)
                {
                    //删除背包法宝
                    List<long> list = new List<long>();
                    list.Add(msg.oldId);
                    NewArtifactMgr.GetInstance().V_Model.F_RemoveBagArtifact(list);

                    //添加新法宝
                    NewArtifactMgr.GetInstance().V_Model.F_AddNewIntoBag(NewArtifactMgr.GetInstance().V_Model.F_CreateEquipItem(msg.fetishInfo));
                }
                else
                {
                    //更新已装配的法宝
                    NewArtifactMgr.GetInstance().V_Model.F_UpdateEmbledByPosANdInfo(msg.kind, NewArtifactMgr.GetInstance().V_Model.F_CreateEquipItem(msg.fetishInfo));
                }

                //请求升级动画
                NewArtifactMgr.GetInstance().V_Model.Refresh(EM_ArtifactEvent.UpdateArtifactUpgradeInfo, NewArtifactMgr.GetInstance().V_Model.F_CreateEquipItem(msg.fetishInfo));
            }
        }

        /// <summary>
        /// 获得法宝
        /// </summary>
        /// <param name="info"></param>
        private void ResFetishAddMessage(Message info)
        {
            ResFetishAddMessage msg = info as ResFetishAddMessage;
            if (msg != null)
            {
                // newAdd becomes a flag that is true only when it equals 1.
                NewArtifactMgr.GetInstance().V_Model.F_AddNewBagArtifact(NewArtifactMgr.GetInstance().V_Model.F_CreateEquipItems(msg.addInfos), msg.newAdd == 1);
            }
        }

        /// <summary>
        /// 吞噬法宝
        /// </summary>
        /// <param name="info"></param>
        private void ResFetishRemoveMessage(Message info)
        {
            ResFetishRemoveMessage msg = info as ResFetishRemoveMessage;
            if (msg != null)
            {
                // The ids are passed to the model exactly as sent.
                NewArtifactMgr.GetInstance().V_Model.F_RemoveBagArtifact(msg.removeIds);
            }
        }

        /// <summary>
        /// 法宝解锁
        /// </summary>
        /// <param name="info"></param>
        private void ResFetishUnlockMessage(Message info)
        {
            ResFetishUnlockMessage msg = info as ResFetishUnlockMessage;
            if (msg != null)
            {
                // kind picks the slot, and unlock is passed as sent.
                NewArtifactMgr.GetInstance().V_Model.OpenPos(msg.kind, msg.unlock);
            }
        }

        /// <summary>
        /// 请求法宝信息
        /// </summary>
        public void ReqFetishInfoMessage()
        {
            // This sends an empty request; only its type tells the server what is asked.
            ReqFetishInfoMessage msg = new ReqFetishInfoMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// 请求装配卸下
        /// </summary>
        public void ReqFetishEmbedMessage(long fetishID, int opType)
        {
            ReqFetishEmbedMessage msg = new ReqFetishEmbedMessage();
            msg.fetishId = fetishID;
            // opType is sent as operateType, which the embed reply handler reads with 1 meaning
            // equip.
            msg.operateType = opType;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// 法宝强化
        /// </summary>
        public void ReqFetishStrengthenMessage(long fetishID, int opType, List<long> needList, int doubelS)
        {
            // opType is sent as fetishLocation, needList as the ids to swallow, and doubelS as
            // useDiamond.
            ReqFetishStrengthenMessage msg = new ReqFetishStrengthenMessage();
            msg.fetishId = fetishID;
            msg.fetishLocation = opType;
            msg.swallowIds = needList; ;
            msg.useDiamond = doubelS;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// 法宝升级
        /// </summary>
        public void ReqFetishUpgradeMessage(long fetishID, int opType)
        {
            ReqFetishUpgradeMessage msg = new ReqFetishUpgradeMessage();
            msg.fetishId = fetishID;
            // opType becomes fetishLocation, where 1 selects the bag branch in the upgrade reply
            // handler.
            msg.fetishLocation = opType;
            SocketManager.GetInstance().F_SendMsg(msg);
        }
    }
}
