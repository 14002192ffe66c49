#region 模块信息
/*==========================================
// 模块名：EragonNetLogic
// 命名空间: MU.Scence.Battle.Logic
// 描述说明：龙晶网络处理
//==========================================*/
#endregion

using System.Collections.Generic;
using UnityEngine;
using Core.Net.Sockets;
using MU.Data.Net;
using Core.Panel;
using MU.Define;
using MU.UI.Skillbook;
using MU.Entity;
using MU.UI.Chat;
using MU.UI.Ring;

namespace MU.Scence.Battle.Logic
{
    /************************************************************************/
    /* 类型：EragonNetLogic                                                   
     * 描述：龙晶网络处理类                                        */
    /************************************************************************/
    public class EragonNetLogic
    {
        /// <summary>
        /// Building an instance is what hooks up the response handlers below, so incoming dragon
        /// messages reach this class only after one has been constructed.
        /// </summary>
        public EragonNetLogic()
        {
            F_InitEvent();
        }

        /// <summary>
        /// 注册SocketMsgID's Event
        /// </summary>
        public void F_InitEvent()
        {
            // Each numeric message id is registered together with the response type and the
            // handler method of this class that receives it.
            MessagePool.GetInstance().F_Register(137202, typeof(MU.Data.Net.ResDivMessage), ResDivMessage);
            MessagePool.GetInstance().F_Register(137203, typeof(MU.Data.Net.ResDragonChangeMessage), ResDragonChangeMessage);
            MessagePool.GetInstance().F_Register(137201, typeof(MU.Data.Net.ResGetGragonInfoMessage), ResGetGragonInfoMessage);
            MessagePool.GetInstance().F_Register(137205, typeof(MU.Data.Net.ResDradgonRedPointMessage), ResDradgonRedPointMessage);
            MessagePool.GetInstance().F_Register(137206, typeof(MU.Data.Net.ResDragonShowMessage), ResDragonShowMessage);
        }

        /// <summary>
        /// The shown dragon can belong to the local user, to a nearby player, or to both, so the
        /// two checks below are independent and each matching record gets the new dragon id.
        /// </summary>
        private void ResDragonShowMessage(Message pInfo)
        {
            MU.Data.Net.ResDragonShowMessage msg = pInfo as MU.Data.Net.ResDragonShowMessage;
            User player = BattleMgr.GetInstance().V_UserModel;
            if (player != null && player.V_ID == msg.playerId)
            {
                player.V_DragonId = msg.dragonId;
            }
            // Nearby players are looked up by player id, and an id missing from the dictionary is
            // simply skipped.
            Dictionary<long, MU.Entity.Player> players = BattleMgr.GetInstance().V_EntityModel.V_NearPlayer;
            if (players.ContainsKey(msg.playerId))
            {
                players[msg.playerId].V_DragonId = msg.dragonId;
            }
        }

        private void ResDradgonRedPointMessage(Message pInfo)
        {
            // The message content is never read; its arrival alone turns on the upgrade red-dot
            // tip.
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_EragonUpLv, true);
        }

          private void ResDivMessage(Message pInfo)
          {
              MU.Data.Net.ResDivMessage msg = pInfo as MU.Data.Net.ResDivMessage;
              // The model is updated before any window refresh, so the refreshed windows read the
              // new dust data.
              EragonMgr.GetInstance().V_Model.UpdateEragonDustInfo(msg);
              // A window is refreshed only when the UI manager returns an instance of it;
              // otherwise nothing is redrawn.
              WinEragonUpgrade win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinEragonUpgrade) as WinEragonUpgrade;
              if (win != null)
              {
                  win.F_Refresh(null, false); 
              }
              WinDragonView win1 = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinDragon) as WinDragonView;
              if(win1 != null) 
              {
             	 win1.F_Refresh(null, false, false);  
              }
          }

        private void ResDragonChangeMessage(Message pInfo)
        {
            MU.Data.Net.ResDragonChangeMessage msg = pInfo as MU.Data.Net.ResDragonChangeMessage;
            // The model is stored first so that the dragon window refresh below reads the changed
            // dragon.
            EragonMgr.GetInstance().V_Model.UpdateDragonInfo(msg);
            WinDragonView win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinDragon) as WinDragonView;
            if (win != null)
            {
                // The second argument is true when any skill was unlocked, and the third is true
                // only at grade 1. For example, two unlocked skills at grade 3 give
                // F_Refresh(list, true, false).
                win.F_Refresh(msg.unLockSkill, msg.unLockSkill.Count != 0,msg.playerDragonInfo.grade == 1);
            }
        }

        private void ResGetGragonInfoMessage(Message pInfo)
        {
            MU.Data.Net.ResGetGragonInfoMessage msg = pInfo as MU.Data.Net.ResGetGragonInfoMessage;
            // The whole stored info is replaced by the received message object rather than merged
            // field by field.
            EragonMgr.GetInstance().V_Model.V_Info = msg;
        }

          /// <summary>
          /// Each request method only builds and sends a message. Nothing here waits for a reply,
          /// so any result comes back through the handlers registered above.
          /// </summary>
          public void F_ReqDivMessage()
          {
              ReqDivMessage msg = new ReqDivMessage();
              SocketManager.GetInstance().F_SendMsg(msg);
          }

          public void F_ReqGetDrgaonInfoMessage()
          {
              ReqGetDrgaonInfoMessage msg = new ReqGetDrgaonInfoMessage();
              SocketManager.GetInstance().F_SendMsg(msg);
          }

          /// <summary>
          /// The dragon id is copied into the request unchecked.
          /// </summary>
          public void F_ReqUpGradeMessage(int pDragonId)
          {
              ReqUpGradeMessage msg = new ReqUpGradeMessage();
              msg.dragonId = pDragonId;
              SocketManager.GetInstance().F_SendMsg(msg);
          }

          public void F_ReqUpLevelMessage()
          {
              ReqUpLevelMessage msg = new ReqUpLevelMessage();
              SocketManager.GetInstance().F_SendMsg(msg);
          }

          /// <summary>
          /// The dragon id to show is sent as given. The displayed dragon is updated by
          /// ResDragonShowMessage when a show message arrives.
          /// </summary>
          public void F_ReqChangeShowMessage(int pDragonId)
          {
              ReqChangeShowMessage msg = new ReqChangeShowMessage();
              msg.dragonId = pDragonId;
              SocketManager.GetInstance().F_SendMsg(msg); 
          }
          
    }
}
