/*
 * Keeps the player's titles in step with the server and sends title requests. F_InitEvent
 * registers the handlers, which must be done before any title response is handled. Handlers turn
 * TitleInfo entries into CRoleTitle objects and pass them to the user model, either as the full
 * set or one title at a time, and they also update the shown title of other players on the map.
 * They open UI for a newly gained title or a new title of the local player. The public F_Req
 * methods only build requests and send them through the socket manager.
 */
using Core.Net.Sockets;
using MU.Base.RoleTitle;
using MU.Data.Net;
using System.Collections.Generic;
using MU.Define;
using Core.Panel;
using UnityEngine;
using MU.Scence.Battle.EntityView;
using MU.Entity;

namespace MU.Scence.Battle.Logic
{
    public class RoleTitleNetLogic
    {
        public RoleTitleNetLogic()
        {
        }

        public void F_InitEvent()
        {
            MessagePool.GetInstance().F_Register(529211, typeof(ResTitleInfoMessage), ResTitleInfo);
            MessagePool.GetInstance().F_Register(529207, typeof(ResGetTitleMessage), ResUseTitleItemResult);
            MessagePool.GetInstance().F_Register(529212, typeof(ResTitleTimeUpdateMessage), ResTitleTimeUpdate);
            MessagePool.GetInstance().F_Register(529222, typeof(ResRoundTitleMessage), ResShowTitleChange);

            MessagePool.GetInstance().F_Register(529210, typeof(ResUseTitleMessage), ResUseTitleChange);
            MessagePool.GetInstance().F_Register(750001, typeof(ResNewTitleChangeMessage), F_ResNewTitleChangeMessage);
        }

        /// <summary>
        /// Only forever == 1 counts as permanent; info.time is copied into V_LostTime as is. For
        /// example, forever 1 with time 0 gives a permanent title with lost time 0.
        /// </summary>
        private CRoleTitle CreateRoleTiltle(TitleInfo info)
        {
            CRoleTitle title = new CRoleTitle()
            {
                V_TitleID = info.id,
                V_IsForever = (info.forever == 1),
                V_LostTime = info.time
            };
            return title;
        }

        private void ResTitleInfo(Message pInfo)
        {
            ResTitleInfoMessage rsp = pInfo as ResTitleInfoMessage;
            // Builds the complete set keyed by title id, and a later entry with the same id
            // overwrites an earlier one. The user model then receives it in one call as all
            // titles.
            Dictionary<int, CRoleTitle> tdict = new Dictionary<int, CRoleTitle>();
            for (int i = 0; i < rsp.infos.Count; i++)
            {
                CRoleTitle title = CreateRoleTiltle(rsp.infos[i]);
                tdict[title.V_TitleID] = title;
            }
            BattleMgr.GetInstance().V_UserModel.F_SetAllTitles(tdict);
        }

        //使用称号道具返回
        private void ResUseTitleItemResult(Message pInfo)
        {
            ResGetTitleMessage rsp = pInfo as ResGetTitleMessage;
            CRoleTitle title = CreateRoleTiltle(rsp.info);
            // The tip appears only for a title not yet held while the get-title window is closed.
            // The check must come before F_AddTitle, because after adding the key would always
            // exist.
            if (!BattleMgr.GetInstance().V_UserModel.V_Titles.ContainsKey(title.V_TitleID) && UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinGetTitle) == null)
            {
                object[] TempArg = new object[]
                {
                    title.V_TitleID
                };
                UIManager.GetInstance().F_ShowFloatingPanel(EM_FloatGroupType.GetTitleTip, TempArg, false);
            }
            BattleMgr.GetInstance().V_UserModel.F_AddTitle(title);
        }

        //显示称号变更
        private void ResShowTitleChange(Message pInfo)
        {
            ResRoundTitleMessage rsp = pInfo as ResRoundTitleMessage;
            // Looks up the map entity by player id and casts it directly to Player, so a
            // non-player entity throws, while a missing entity skips the change.
            Player player = (Player)BattleMgr.GetInstance().F_GetMapFightEntityInfoById(rsp.playerId);
            if (player != null)
                player.F_ChangeShowTitle(rsp.title);
        }

        private void ResUseTitleChange(Message pInfo)
        {
            ResUseTitleMessage rsp = pInfo as ResUseTitleMessage;
            BattleMgr.GetInstance().V_UserModel.F_ChangeTitle(rsp.titleId);
        }

        private void ResTitleTimeUpdate(Message pInfo)
        {
            ResTitleTimeUpdateMessage rsp = pInfo as ResTitleTimeUpdateMessage;
            BattleMgr.GetInstance().V_UserModel.F_TitleUpdateTime(rsp.id, rsp.time);
        }

        private void F_ResNewTitleChangeMessage(Message pInfo)
        {
            ResNewTitleChangeMessage message = pInfo as ResNewTitleChangeMessage;
            // For the local player the new title id is stored and the success window opens. For
            // others it is written to the model behind their player view, if both exist; otherwise
            // the message is ignored.
            if (BattleMgr.GetInstance().V_UserModel.V_ID == message.playerId)
            {
                BattleMgr.GetInstance().V_UserModel.V_NewTitleId = message.newTitleId;

                UIManager.GetInstance().F_ShowWin(EM_WinType.WinNewTitleSuccess);
            }
            else
            {
                PlayerView tView = BattleMgr.GetInstance().V_AllViewMgr.V_PlayerListView.F_GetPlayerById(message.playerId);
                if (tView != null)
                {
                    var tPlayer = tView.F_GetPlayerModel();
                    if (tPlayer != null)
                    {
                        tPlayer.V_NewTitleId = message.newTitleId;
                    }
                }
            }
        }

        /// <summary>
        /// 请求称号列表
        /// </summary>
        public void F_ReqTitleInfo()
        {
            ReqTitleInfoMessage req = new ReqTitleInfoMessage();
            SocketManager.GetInstance().F_SendMsg(req);
        }
        /// <summary>
        /// 使用称号
        /// </summary>
        /// <param name="titleId"></param>
        public void F_ReqUseTitle(int titleId)
        {
            ReqUseTitleMessage req = new ReqUseTitleMessage();
            req.titleId = titleId;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 显示称号
        /// </summary>
        /// <param name="titleId"></param>
        public void F_ReqShowTitle(int titleId)
        {
            ReqShowTitleMessage req = new ReqShowTitleMessage();
            req.titleId = titleId;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 佩戴称号
        /// </summary>
        /// <param name="titleId"></param>
        public void F_ReqLightTitle(int titleId)
        {
            ReqLightTitleMessage req = new ReqLightTitleMessage();
            req.titleId = titleId;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// The request carries no fields.
        /// </summary>
        public void F_ReqReqUpNewTitleMessage()
        {
            ReqUpNewTitleMessage req = new ReqUpNewTitleMessage();
            SocketManager.GetInstance().F_SendMsg(req);
        }
    }
}
