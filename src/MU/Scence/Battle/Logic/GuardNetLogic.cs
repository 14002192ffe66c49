/*
 * Handles guard (pet) replies and fight-power replies, and sends the pick-up and fight-power
 * requests. Its constructor registers nothing, so F_InitEvent must be called before any reply is
 * dispatched here. The fight-power replies open a window and hand the message to it once the
 * window is ready. The equip-pet reply adds or removes another player's guard view. The pick-up
 * reply lets the local guard view collect the listed goods, and without a guard view it removes
 * those goods from the world.
 */
using MU.Manager;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Entity;
using MU.Scence.Battle.EntityView;
using System.Collections.Generic;
using Core.Panel;
using MU.Define;

namespace MU.Scence.Battle.Logic
{
    public class GuardNetLogic
    {

        public GuardNetLogic()
        {
        }

        #region F_InitEvent

        public void F_InitEvent()
        {
            MessagePool.GetInstance().F_Register(700011, typeof(ResOffLinePetTakeUpDropItemMessage), OnResPetTackUp);
            MessagePool.GetInstance().F_Register(103895, typeof(ResEquipPetMessage), OnEquipPet);

            MessagePool.GetInstance().F_Register(116005, typeof(ResRenewProtectMessage), OnRenewSuccess);

            MessagePool.GetInstance().F_Register(103225, typeof(ResFightPowerMessage), ResFightPowerMessage);
            MessagePool.GetInstance().F_Register(103226, typeof(ResFightPowerOtherMessage), ResFightPowerOtherMessage);

        }

        #endregion

        //ok目前战斗数值信息
        private void ResFightPowerMessage(Message pInfo)
        {
            ResFightPowerMessage msg = pInfo as ResFightPowerMessage;

            // The message is applied inside the callback, after the window is available. If the
            // window is not a Winstrong, the 'as' cast yields null and the call throws.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinStrong, true, delegate (BaseWindow w)
            {
                (w as MU.UI.Winstrong).RefreshFightPower(msg);
            }, true, false, false);
        }

        //ok目前战斗数值信息:看其他人
        private void ResFightPowerOtherMessage(Message pInfo)
        {
            ResFightPowerOtherMessage msg = pInfo as ResFightPowerOtherMessage;
            UIManager.GetInstance().F_ShowWin(EM_WinType.Winstrong2, true, delegate (BaseWindow w)
            {
                (w as MU.UI.Winstrong2).Refresh(msg);
            }, true, false, false);
        }

        //获取更多数值属性信息
        public void ReqFightPowerMessage(long playerId)
        {
            ReqFightPowerMessage Msg = new ReqFightPowerMessage();
            Msg.playerId = playerId;
            SocketManager.GetInstance().F_SendMsg(Msg);
        }

        private void OnRenewSuccess(Message pInfo)
        {
            MU.Data.Net.ResRenewProtectMessage Msg = pInfo as MU.Data.Net.ResRenewProtectMessage;
            // A tip is shown only for result 1; any other result shows nothing.
            if(Msg.result==1)
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { Localization.Get("guard_continue") }, false, true);
        }

        private void OnEquipPet(Message pInfo)
        {
            ResEquipPetMessage msg = pInfo as ResEquipPetMessage;
            // An id of 0 removes the player's guard view, and this happens even for the local
            // user. A nonzero id for the local user returns early, so only other players get a
            // guard view added here.
            if(msg.equipPetId==0)
                BattleMgr.GetInstance().V_AllViewMgr.V_GuardListView.F_RemoveGuardView(msg.playerId);
            else
            {
                User pUser = BattleMgr.GetInstance().V_UserModel;
                if (pUser.V_ID == msg.playerId) return;
                // The direct cast throws if the entity found is not a PlayerView; a null result
                // passes through to the check below.
                PlayerView player = (PlayerView)BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(msg.playerId);
                if (player != null && pUser != null)
                {
                    player.F_GetPlayerModel().V_GuardModelId = msg.equipPetId;
                    BattleMgr.GetInstance().V_AllViewMgr.V_GuardListView.F_AddGuardView(player);
                }
            }
        }

        //响应捡取守卫
        private void OnResPetTackUp(Message pInfo)
        {
            ResOffLinePetTakeUpDropItemMessage msg = pInfo as MU.Data.Net.ResOffLinePetTakeUpDropItemMessage;

            // The guard view is looked up by the local user's id.
            PickGuardView guardView = (PickGuardView)BattleMgr.GetInstance().V_AllViewMgr.F_GetPlayerGuardInBattleView(BattleMgr.GetInstance().V_UserModel.V_ID);
            if (guardView != null)
            {
                guardView.F_GoPickUp(msg.goodsIds);
            }
            else
            {
                // Without a guard view, each goods id is treated as having left the world.
                for (int i = 0; i < msg.goodsIds.Count; i++)
                {
                    BattleMgr.GetInstance().V_EntityModel.F_OnItemLeaveWorld(msg.goodsIds[i]);
                }
            }
        }

        //发送捡取守卫
        public void F_ReqPetPick(List<long> goodsId)
        {
            // A null or empty list sends nothing.
            if (goodsId == null || goodsId.Count < 1) return;

            ReqPetTakeUpMessage Msg = new ReqPetTakeUpMessage();
            Msg.goodsId = goodsId;

            SocketManager.GetInstance().F_SendMsg(Msg);
        }

    }
}
