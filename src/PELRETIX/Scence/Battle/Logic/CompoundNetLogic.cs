/*
 * Builds compound requests for equipment and gems, sends them through the socket manager, and
 * hands the server's compose result to whichever compound-related windows are open. The
 * constructor registers the result handler with the message pool, so an instance must exist before
 * any result can be received. Both request methods only send a message and return.
 */
using UnityEngine;

namespace MU.Scence.Battle.Logic
{
    public class CompoundNetLogic
    {
        public CompoundNetLogic()
        {
            InitEvent();
        }
        
        private void InitEvent()
        {
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(103894
          , typeof(Data.Net.ResComposeItemToClientMessage) , ResEquipCompoundResult);
        }

        #region net msg handle
        /// <summary>
        /// The result is passed to each window as a flag that is true only when result equals 1, so
        /// 0, 2 or any other value counts as failure. If both WinCompound and WinRune are open,
        /// both are told. A window that is not open is skipped by its null check.
        /// </summary>
        private void ResEquipCompoundResult(Message pInfo)
        {
            Data.Net.ResComposeItemToClientMessage p = pInfo as Data.Net.ResComposeItemToClientMessage;
            UI.Compound.WinCompound win = (UI.Compound.WinCompound)(object)Core.Panel.UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinCompound);
            if (null != win)
            {
                win.F_OnCompoundResult(p.result == 1);
            }

            UI.rune.WinRune winRune = (UI.rune.WinRune)(object)Core.Panel.UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinRune);
            if (null != winRune)
            {
                winRune.F_OnCompoundResult(p.result == 1);
            }
        }
        #endregion


        /// <summary>
        /// A null list, or a pos of 0 or less, leaves that message field at its default instead of
        /// setting it, while type is always sent as 0. For example, F_ReqEquipCompound(5, ids)
        /// sends compose_id 5 with equipIds set and no materials or position.
        /// </summary>
        public void F_ReqEquipCompound(int cid, System.Collections.Generic.List<long> equipIds=null, System.Collections.Generic.List<long> materials=null, int pos=0)
        {
            Data.Net.ReqComposeEquipToServerMessage msg = new Data.Net.ReqComposeEquipToServerMessage();
            msg.compose_id = cid; //合成公式ID
            msg.type = 0;  //合成类型
            if (null != equipIds)
                msg.equipIds = equipIds;  //装备ids , type=装备合成时有效，一次性只能放一件物品
            if (null != materials)
                msg.materials = materials;  //材料id , type=合成时有效
            if (pos > 0)
                msg.position = pos; // 目标位置，例如装备合成时，1=武器2=头盔...

            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// 宝石合成
        /// </summary>
        /// <param name="cid"> 公式ID</param>
        /// <param name="isAll"> 是否合成全部0=不合成，1=合成到无法合成为止</param>
        public void F_ReqGemCompound(int cid, byte isAll=0)
        {
            Data.Net.ReqGemComposeMessage msg = new Data.Net.ReqGemComposeMessage();
            msg.composeId = cid;
            // isAll is forwarded unchanged, so the caller must pass 0 or 1 as the summary
            // describes.
            msg.isAll = isAll;
            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(msg);
        }
    }
}
