/*
 * Applies the server's monster book replies to the user model in BattleMgr and to MonsterBookMgr's
 * model, and sends equip and resolve requests. The constructor registers nothing, so handlers
 * exist only after F_InitEvent runs. Equipped ids sit in a slot list indexed by the book config's
 * attribute type. One message sets the owned ids, level and experience in full, while other
 * messages change them piecemeal.
 */
using System;
using System.Collections.Generic;
using Core.Net.Sockets;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.UI.MonsterBook;
using UnityEngine;

namespace MU.Scence.Battle.Logic
{
    public class MonsterBookNetLogic
    {
        public MonsterBookNetLogic()
        {
        }
        /// <summary>
        /// This must run once before any of the five responses can be handled.
        /// </summary>
        public void F_InitEvent()
        {
            MessagePool.GetInstance().F_Register(525008, typeof(ResEquipMonsterBookMessage), this.ReceiveResEquipMonsterBookMessage);
            MessagePool.GetInstance().F_Register(525009, typeof(ResGetMonsterBooksMessage), this.ReceiveResGetMonsterBooksMessage);
            MessagePool.GetInstance().F_Register(525010, typeof(ResMonsterBooksInfoMessage), this.ReceiveResMonsterBooksInfoMessage);
            MessagePool.GetInstance().F_Register(525025, typeof(ResOpenMonsterBookPanelMessage), this.ReceiveResOpenMonsterBookPanelMessage);
            MessagePool.GetInstance().F_Register(525007, typeof(ResActivationMonsterBookMessage), this.ReceiveResActivationMonsterBookMessage);
        }

        private void ReceiveResEquipMonsterBookMessage(Message pInfo)
        {
            MU.Data.Net.ResEquipMonsterBookMessage msg = pInfo as ResEquipMonsterBookMessage;
            CBooksBase cBooksBase = DBMgr.GetInstance().V_BookConfigDB.GetBooksBaseConfig(msg.monsterBookId);
            // An unknown id is logged and dropped before the tip or any slot change, so this path
            // stores no id that lacks a config.
            if (cBooksBase == null)
            {
                Debuger.LogError("服务器返回的ID=" + msg.monsterBookId + "找不到对应的图鉴配置");
                return;
            }
            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[]
            {
                Localization.Get("design_monsterbook_equipmentSuccess")
            }, false, true);

            // Attribute type 0 maps to slot 3 and type n maps to slot n-1, so type 1 fills slot 0
            // and type 3 fills slot 2.
            if (cBooksBase.q_attr_type == 0)
            {
                BattleMgr.GetInstance().V_UserModel.V_EquipMonsterBookIdList[3] = msg.monsterBookId;
            }
            else
            {
                BattleMgr.GetInstance().V_UserModel.V_EquipMonsterBookIdList[cBooksBase.q_attr_type - 1] = msg.monsterBookId;
            }

            // The model is notified only after the slot list has been updated.
            MonsterBookMgr.GetInstance().V_MonsterBookModel.F_EquipMonsterBook(msg.monsterBookId);
        }

        private void ReceiveResGetMonsterBooksMessage(Message pInfo)
        {
            ResGetMonsterBooksMessage msg = pInfo as ResGetMonsterBooksMessage;
            var list = BattleMgr.GetInstance().V_UserModel.V_EquipMonsterBookIdList;
            // Server ids overwrite slots by position, but only up to the local list's length. With
            // four local slots and two ids, slots 0 and 1 change and slots 2 and 3 keep their old
            // values; any extra server ids are ignored.
            for (int i = 0; i < list.Count; i++)
            {
                if (msg.equipMonsterBookId.Count > i)
                {
                    list[i] = msg.equipMonsterBookId[i];
                }
               
            }

            // The owned list, level and experience are taken as sent, and the model is told only
            // after all of them are set.
            BattleMgr.GetInstance().V_UserModel.V_MonsterBookIdList = msg.monsterBookId;
            BattleMgr.GetInstance().V_UserModel.V_MonsterBookLv = msg.level;
            BattleMgr.GetInstance().V_UserModel.V_MonsterBookExp = msg.exp;
            MonsterBookMgr.GetInstance().V_MonsterBookModel.F_GetMonsterBook();
        }

        private void ReceiveResMonsterBooksInfoMessage(Message pInfo)
        {
            ResMonsterBooksInfoMessage msg = pInfo as ResMonsterBooksInfoMessage;

            User cUser = BattleMgr.GetInstance().V_UserModel;
            cUser.V_MonsterBookLv = msg.level;
            cUser.V_MonsterBookExp = msg.exp;
            // Level and experience are stored on the user first, then the same values go to the
            // model's F_FenJieMonsterBook.
            MonsterBookMgr.GetInstance().V_MonsterBookModel.F_FenJieMonsterBook(msg.level, msg.exp);
        }

        private void ReceiveResOpenMonsterBookPanelMessage(Message pInfo)
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinMonsterBook, true, delegate (BaseWindow v)
            {
                WinMonsterBookMain winM = (WinMonsterBookMain)v;
                // The tab is set in the show callback, which receives the window instance.
                winM.F_SetPage(WinMonsterBookMain.EM_TabPanel.MonsterBookFenJie);
            }, true, false, false);
        }

        private void ReceiveResActivationMonsterBookMessage(Message pInfo)
        {
            ResActivationMonsterBookMessage msg = pInfo as ResActivationMonsterBookMessage;
            User cUser = BattleMgr.GetInstance().V_UserModel;

            // An id already owned is ignored, so repeated activation replies add no duplicates.
            if (cUser.V_MonsterBookIdList.IndexOf(msg.monsterBookId) != -1)
            {//重复激活同一个图鉴
                return;
            }

            cUser.V_MonsterBookIdList.Add(msg.monsterBookId);
        }

        public void F_SendReqEquipMonsterBookMessage(int bookId)
        {
            ReqEquipMonsterBookMessage msg = new ReqEquipMonsterBookMessage();
            msg.monsterBookId = bookId;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_SendReqResolveMonsterBookMessage(List<long> idList)
        {
            ReqResolveMonsterBookMessage msg = new ReqResolveMonsterBookMessage();
            // The ids go into the message's itemid field unchanged.
            msg.itemid = idList;
            SocketManager.GetInstance().F_SendMsg(msg);
        }
    }
}
